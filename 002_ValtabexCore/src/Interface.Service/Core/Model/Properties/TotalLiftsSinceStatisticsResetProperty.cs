/*
 * Counter property for total lifts since the statistics were last reset; both constructors give
 * CounterBasedProperty the fixed PropertyType, the second with a starting value, and ToString
 * reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class TotalLiftsSinceStatisticsResetProperty : CounterBasedProperty
    {
        public TotalLiftsSinceStatisticsResetProperty() : base(PropertyType.TotalLiftsSinceStatisticsReset)
        {
        }

        public TotalLiftsSinceStatisticsResetProperty(int value) : base(PropertyType.TotalLiftsSinceStatisticsReset, value)
        {
        }

        public override string ToString()
        {
            return $"Total lift since statistics reset. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
