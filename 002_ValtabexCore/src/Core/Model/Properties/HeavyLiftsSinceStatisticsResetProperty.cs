/*
 * Counter property for heavy lifts since the statistics were last reset; both constructors give
 * CounterBasedProperty the fixed PropertyType, the second with a starting value, and ToString
 * reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class HeavyLiftsSinceStatisticsResetProperty : CounterBasedProperty
    {
        public HeavyLiftsSinceStatisticsResetProperty() : base(PropertyType.HeavyLiftsSinceStatisticsReset)
        {
        }

        public HeavyLiftsSinceStatisticsResetProperty(int value) : base(PropertyType.HeavyLiftsSinceStatisticsReset, value)
        {
        }

        public override string ToString()
        {
            return $"Heavy lift since statistics reset. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
