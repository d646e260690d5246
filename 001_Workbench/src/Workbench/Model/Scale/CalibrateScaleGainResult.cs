/*
 * Lists the outcomes of a scale gain calibration, each tagged with a Description attribute holding
 * user-facing text. The order sets the numeric values: Success is 4, so the default value is
 * ScaleFailure. Gain calibration adds zero-not-calibrated, out-of-limit and save-failure outcomes
 * to the shared ones.
 */
using System.ComponentModel;

namespace Workbench.Model.Scale
{
    public enum CalibrateScaleGainResult
    {
        [Description("Scale fault detected")]
        CalibrateScaleGainResultScaleFailure,

        [Description("Weight not stable")]
        CalibrateScaleGainResultNoStableWeight,

        [Description("Scale configuration is locked")]
        CalibrateScaleGainResultLocked,

        [Description("Invalid weight was provided")]
        CalibrateScaleGainResultBadParameter,

        [Description("Success")]
        CalibrateScaleGainResultSuccess,

        [Description("Zero point was not calibrated")]
        CalibrateScaleGainResultNoZero,

        [Description("Scale calibration parameters out of limits")]
        CalibrateScaleGainResultBadChange,

        [Description("Failed to save scale configuration")]
        CalibrateScaleGainResultWriteFailed,

        [Description("Communication failure")]
        CalibrateScaleGainResultCommunicationFailure
    };
}
