/*
 * Result codes for a gain calibration, each with readable text in a Description attribute.
 */
namespace Valtabex.Message.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Members use implicit values from 0, so CalibrateGainResultSuccess is 4, not 0, and the first
    /// five line up numerically with CalibrateZeroResult.
    /// </summary>
    public enum CalibrateGainResult
    {
        [Description("Scale failure")]
        CalibrateGainResultScaleFailure,
        [Description("Weight not stable or not available")]
        CalibrateGainResultNoStableWeight,
        [Description("Scale configuration is locked")]
        CalibrateGainResultLocked,
        [Description("Bad parameter was provided")]
        CalibrateGainResultBadParameter,
        [Description("Success")]
        CalibrateGainResultSuccess,
        [Description("Zero point was not calibrated")]
        CalibrateGainResultNoZero,
        [Description("Resulting gain was invalid")]
        CalibrateGainResultBadChange,
        [Description("Failed to save modified scale configuration")]
        CalibrateGainResultWriteFailed,
    }
}
