/*
 * Lists outcomes of changing the scale configuration, each with Description text. Success sits at
 * 3 after three failure cases, so the default value is BadParameter.
 */
using System.ComponentModel;

namespace Workbench.Model.Scale
{
    public enum ChangeScaleResult
    {
        [Description("Bad parameter was provided")]
        ChangeScaleResultBadParameter,

        [Description("Scale configuration is locked and cannot be modified")]
        ChangeScaleResultLocked,

        [Description("Failed to save modified scale configuration")]
        ChangeScaleResultWriteFailed,

        [Description("Success")]
        ChangeScaleResultSuccess,

        [Description("Communication failure")]
        ChangeScaleResultCommunicationFailure
    };
}
