/*
 * Reports one gain calibration: the reference weight, the result code, the computed gain in grams
 * per count and a signed zero offset. Being a struct, it is copied on every assignment.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    public struct ScaleGainCalibrationInfo
    {
        public ScaleGainCalibrationInfo(uint calibrationWeightG, CalibrateGainResult result,
            float calculatedGainGPerCount, int zeroOffsetG)
        {
            CalibrationWeightG = calibrationWeightG;
            Result = result;
            CalculatedGainGPerCount = calculatedGainGPerCount;
            ZeroOffsetG = zeroOffsetG;
        }

        public uint CalibrationWeightG;
        public CalibrateGainResult Result;
        public float CalculatedGainGPerCount;
        public int ZeroOffsetG;
    }
}
