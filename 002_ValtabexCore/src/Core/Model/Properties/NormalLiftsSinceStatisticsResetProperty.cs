/*
 * Counter property for normal lifts since the statistics were last reset; both constructors give
 * CounterBasedProperty the fixed PropertyType, the second with a starting value, and ToString
 * reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class NormalLiftsSinceStatisticsResetProperty : CounterBasedProperty
    {
        public NormalLiftsSinceStatisticsResetProperty() : base(PropertyType.NormalLiftsSinceStatisticsReset)
        {
        }

        public NormalLiftsSinceStatisticsResetProperty(int value) : base(PropertyType.NormalLiftsSinceStatisticsReset, value)
        {
        }

        public override string ToString()
        {
            return $"Normal lift since statistics reset. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
