/*
 * Counter property for the number of weighings; the constructors pass the fixed PropertyType and
 * an optional starting value to CounterBasedProperty, and ToString reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class NumberOfWeighingsProperty : CounterBasedProperty
    {
        public NumberOfWeighingsProperty() : base(PropertyType.NumberOfWeighings)
        {
        }

        public NumberOfWeighingsProperty(int value) : base(PropertyType.NumberOfWeighings, value)
        {
        }

        public override string ToString()
        {
            return $"Number of weighings. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
