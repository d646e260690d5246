/*
 * Counter property for total lifts; the constructors pass the fixed PropertyType and an optional
 * starting value to CounterBasedProperty, and ToString shows Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class TotalLiftsProperty : CounterBasedProperty
    {
        public TotalLiftsProperty() : base(PropertyType.TotalLifts)
        {
        }

        public TotalLiftsProperty(int value) : base(PropertyType.TotalLifts, value)
        {
        }

        public override string ToString()
        {
            return $"Total lifts. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
