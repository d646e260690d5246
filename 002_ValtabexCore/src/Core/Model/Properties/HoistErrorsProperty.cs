/*
 * Counter property for hoist errors; the constructors pass the fixed PropertyType and an optional
 * starting value to CounterBasedProperty, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class HoistErrorsProperty : CounterBasedProperty
    {
        public HoistErrorsProperty() : base(PropertyType.HoistErrors)
        {
        }

        public HoistErrorsProperty(int value) : base(PropertyType.HoistErrors, value)
        {
        }

        public override string ToString()
        {
            return $"Hoist errors. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
