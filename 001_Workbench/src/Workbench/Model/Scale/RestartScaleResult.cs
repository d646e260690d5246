/*
 * Two restart outcomes with Description text; Success is value 0, the default.
 */
using System.ComponentModel;

namespace Workbench.Model.Scale
{
    public enum RestartScaleResult
    {
        [Description("Success")]
        RestartScaleResultSuccess,

        [Description("Communication failure")]
        RestartScaleResultCommunicationFailure
    };
}
