/*
 * Zero flag where 0 means zero was detected and 1 means not zero, so a default value reads as zero
 * detected.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum ZeroWeightFlag
    {
        [Description("Zero detected")]
        ZeroWeightFlagSet = 0,
        [Description("Not Zero")]
        ZeroWeightFlagCleared = 1
    }
}
