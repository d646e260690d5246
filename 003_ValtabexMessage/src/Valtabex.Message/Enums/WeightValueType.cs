/*
 * Whether a weight value is gross (0) or net (1).
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum WeightValueType
    {
        [Description("Gross")]
        WeightValueTypeGross = 0,
        [Description("Net")]
        WeightValueTypeNet
    }
}
