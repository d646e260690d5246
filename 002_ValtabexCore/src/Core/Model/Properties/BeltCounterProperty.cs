/*
 * A counter property tagged PropertyType.BeltCounter, built either empty or with a starting value;
 * its value and its read and written flags come from CounterBasedProperty.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class BeltCounterProperty : CounterBasedProperty
    {
        public BeltCounterProperty() : base(PropertyType.BeltCounter)
        {
        }

        public BeltCounterProperty(int value) : base(PropertyType.BeltCounter, value)
        {
        }

        public override string ToString()
        {
            return $"Belt counter. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
