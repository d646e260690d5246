/*
 * A counter property tagged PropertyType.BatteryCounter, built either empty or with a starting
 * value; its value and its read and written flags come from CounterBasedProperty.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class BatteryCounterProperty : CounterBasedProperty
    {
        public BatteryCounterProperty() : base(PropertyType.BatteryCounter)
        {
        }

        public BatteryCounterProperty(int value) : base(PropertyType.BatteryCounter, value)
        {
        }

        public override string ToString()
        {
            return $"Battery counter. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
