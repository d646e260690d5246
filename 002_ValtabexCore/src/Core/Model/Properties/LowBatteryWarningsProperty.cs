/*
 * Counter property for low battery warnings; the constructors hand CounterBasedProperty the fixed
 * PropertyType and an optional starting value, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class LowBatteryWarningsProperty : CounterBasedProperty
    {
        public LowBatteryWarningsProperty() : base(PropertyType.LowBatteryWarnings)
        {
        }

        public LowBatteryWarningsProperty(int value) : base(PropertyType.LowBatteryWarnings, value)
        {
        }

        public override string ToString()
        {
            return $"Low battery warnings. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
