/*
 * Result codes for a zero-point calibration, with readable text in Description attributes.
 */
namespace Valtabex.Message.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Implicit values run 0 to 4 and success is the last member, so 0 means scale failure.
    /// </summary>
    public enum CalibrateZeroResult
    {
        [Description("Scale failure")]
        CalibrateZeroResultScaleFailure,
        [Description("Weight not stable or not available")]
        CalibrateZeroResultNoStableWeight,
        [Description("Scale configuration is locked")]
        CalibrateZeroResultLocked,
        [Description("Bad parameter was provided")]
        CalibrateZeroResultBadParameter,
        [Description("Success")]
        CalibrateZeroResultSuccess
    }
}
