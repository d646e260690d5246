/*
 * Lists the outcomes of a scale zero calibration with Description text. Values 0 to 4 match the
 * gain result's cases, so Success is 4 and the default is ScaleFailure, but communication failure
 * is 5 here and 8 there.
 */
using System.ComponentModel;

namespace Workbench.Model.Scale
{
    public enum CalibrateScaleZeroResult
    {
        [Description("Scale fault detected")]
        CalibrateScaleZeroResultScaleFailure,

        [Description("Weight not stable")]
        CalibrateScaleZeroResultNoStableWeight,

        [Description("Scale configuration is locked")]
        CalibrateScaleZeroResultLocked,

        [Description("Invalid weight was provided")]
        CalibrateScaleZeroResultBadParameter,

        [Description("Success")]
        CalibrateScaleZeroResultSuccess,

        [Description("Communication failure")]
        CalibrateScaleZeroResultCommunicationFailure
    };
}
