/*
 * Two lock outcomes with Description text; Success is value 0, the default.
 */
using System.ComponentModel;

namespace Workbench.Model.Scale
{
    public enum LockScaleResult
    {
        [Description("Success")]
        LockScaleResultSuccess,

        [Description("Communication failure")]
        LockScaleResultCommunicationFailure
    };
}
