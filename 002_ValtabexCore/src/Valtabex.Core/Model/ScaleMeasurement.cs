/*
 * Bundles one scale reading with how it is classified: measurement type, fault, value type, range,
 * and the zero and limit flags. The constructor sets all of these.
 */
using Valtabex.Message.Enums;


namespace Valtabex.Core.Model
{
    public struct ScaleMeasurement
    {
        /// <summary>
        /// This field is signed, so the weight can be negative. A default instance reads 0 g, with
        /// each enum at its zero value.
        /// </summary>
        public int WeightInGrams;
        public WeightMeasurementType MeasurementType;
        public ScaleFault Fault;
        public WeightValueType WeightValueType;
        public WeightRange WeightRange;
        public ZeroWeightFlag ZeroWeightFlag;
        public ScaleLimitFlag ScaleLimitFlag;
        public ScaleMeasurement(int weightInGrams, WeightMeasurementType measurementType, ScaleFault fault,
            WeightValueType weightValueType, WeightRange weightRange, ZeroWeightFlag zeroWeightFlag,
            ScaleLimitFlag scaleLimitFlag)
        {
            WeightInGrams = weightInGrams;
            MeasurementType = measurementType;
            Fault = fault;
            WeightValueType = weightValueType;
            WeightRange = weightRange;
            ZeroWeightFlag = zeroWeightFlag;
            ScaleLimitFlag = scaleLimitFlag;
        }
    }
}
