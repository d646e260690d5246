using System.ComponentModel;

namespace Workbench.Model.Scale
{
    /// <summary>
    /// Lists the outcomes of unlocking the scale, each with Description text. Success is value 0,
    /// the default, and four failure cases follow it.
    /// </summary>
    public enum UnlockScaleResult
    {
        [Description("Success")]
        UnlockScaleResultSuccess,

        [Description("Wrong pin")]
        UnlockScaleResultBadPin,

        [Description("Failed to save scale configuration")]
        UnlockScaleResultWriteFailed,

        [Description("More changes cannot be performed to the scale")]
        UnlockScaleResultChangeCounterExceeded,

        [Description("Communication failure")]
        UnlockScaleResultCommunicationFailure
    };
}
