/*
 * Counter property for the strap counter; the constructors pass the fixed PropertyType and an
 * optional starting value to CounterBasedProperty, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class StrapCounterProperty : CounterBasedProperty
    {
        public StrapCounterProperty() : base(PropertyType.StrapCounter)
        {
        }

        public StrapCounterProperty(int value) : base(PropertyType.StrapCounter, value)
        {
        }

        public override string ToString()
        {
            return $"Strap counter. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
