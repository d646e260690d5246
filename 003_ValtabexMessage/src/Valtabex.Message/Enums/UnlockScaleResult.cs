/*
 * Outcomes of unlocking a scale are numbered implicitly from the bad pin at 0, so success is 3 and
 * a zero or default value reads as a wrong pin. Each member carries display text in its
 * Description.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum UnlockScaleResult
    {
        [Description("Wrong pin")]
        UnlockScaleResultBadPin = 0,
        [Description("Failed to save the scale configuration")]
        UnlockScaleResultWriteFailed,
        [Description("Scale change counter is at its maximum value")]
        UnlockScaleChangeCounterExceeded,
        [Description("Success")]
        UnlockScaleSuccess,
    }
}
