/*
 * Counter property for normal lifts; the constructors pass the fixed PropertyType and an optional
 * starting value to CounterBasedProperty, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class NormalLiftsProperty : CounterBasedProperty
    {
        public NormalLiftsProperty() : base(PropertyType.NormalLifts)
        {
        }

        public NormalLiftsProperty(int value) : base(PropertyType.NormalLifts, value)
        {
        }

        public override string ToString()
        {
            return $"Normal lifts. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
