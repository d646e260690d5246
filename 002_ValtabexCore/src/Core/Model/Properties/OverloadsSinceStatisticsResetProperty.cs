/*
 * Counter property for overloads since the statistics were last reset; both constructors give
 * CounterBasedProperty the fixed PropertyType, the second with a starting value, and ToString
 * reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class OverloadsSinceStatisticsResetProperty : CounterBasedProperty
    {
        public OverloadsSinceStatisticsResetProperty() : base(PropertyType.OverloadsSinceStatisticsReset)
        {
        }

        public OverloadsSinceStatisticsResetProperty(int value) : base(PropertyType.OverloadsSinceStatisticsReset, value)
        {
        }

        public override string ToString()
        {
            return $"Overloads since statistics reset. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
