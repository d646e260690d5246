/*
 * Availability and stability of a weight reading, numbered implicitly: not available is 0, not
 * stable is 1 and stable is 2. Each member carries display text in its Description.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum WeightMeasurementType
    {
        [Description("Not Available")]
        WeightMeasurementTypeNotAvailable,
        [Description("Not Stable")]
        WeightMeasurementTypeNotStable,
        [Description("Stable")]
        WeightMeasurementTypeStable
    }
}
