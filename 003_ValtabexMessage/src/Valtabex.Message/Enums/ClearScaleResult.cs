/*
 * Result codes for clearing the scale configuration, with Description text.
 */
namespace Valtabex.Message.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Implicit values: bad pin 0, write failure 1, success 2.
    /// </summary>
    public enum ClearScaleResult
    {
        [Description("Wrong pin")]
        ClearScaleResultBadPin,

        [Description("Failed to save the scale configuration")]
        ClearScaleResultWriteFailed,

        [Description("Success")]
        ClearScaleResultSuccess
    }
}
