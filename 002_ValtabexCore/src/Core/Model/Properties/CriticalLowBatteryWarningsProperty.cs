/*
 * Counter property for critical low battery warnings; both constructors pass the fixed
 * PropertyType to the CounterBasedProperty base, the second with a starting value, and ToString
 * reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class CriticalLowBatteryWarningsProperty : CounterBasedProperty
    {
        public CriticalLowBatteryWarningsProperty() : base(PropertyType.CriticalLowBatteryWarnings)
        {
        }

        public CriticalLowBatteryWarningsProperty(int value) : base(PropertyType.CriticalLowBatteryWarnings, value)
        {
        }

        public override string ToString()
        {
            return $"Critical low battery warnings. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
