/*
 * Load limit flags are numbered implicitly, so Overload is 0, None is 1 and Underload is 2. A
 * default value therefore reads as overload.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum ScaleLimitFlag
    {
        [Description("Overload")]
        ScaleLimitFlagOverload,
        [Description("Normal")]
        ScaleLimitFlagNone,
        [Description("Underload")]
        ScaleLimitFlagUnderload
    }
}
