/*
 * Counter property for overloads; the constructors pass the fixed PropertyType and an optional
 * starting value to CounterBasedProperty, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class OverloadsProperty : CounterBasedProperty
    {
        public OverloadsProperty() : base(PropertyType.Overloads)
        {
        }

        public OverloadsProperty(int value) : base(PropertyType.Overloads, value)
        {
        }

        public override string ToString()
        {
            return $"Overloads. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
