/*
 * Weight range: lower is 0 and higher is 1, described as Low and High.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum WeightRange
    {
        [Description("Low")]
        WeightRangeLower = 0,
        [Description("High")]
        WeightRangeHigher
    }
}
