/*
 * Counter property for heavy lifts; the constructors pass the fixed PropertyType and an optional
 * starting value to CounterBasedProperty, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class HeavyLiftsProperty : CounterBasedProperty
    {
        public HeavyLiftsProperty() : base(PropertyType.HeavyLifts)
        {
        }

        public HeavyLiftsProperty(int value) : base(PropertyType.HeavyLifts, value)
        {
        }

        public override string ToString()
        {
            return $"Heavy lifts. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
