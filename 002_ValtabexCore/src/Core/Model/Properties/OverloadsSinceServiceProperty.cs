/*
 * Counter property for overloads since the last service; the constructors give
 * CounterBasedProperty the fixed PropertyType and an optional starting value, and ToString reports
 * Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class OverloadsSinceServiceProperty : CounterBasedProperty
    {
        public OverloadsSinceServiceProperty() : base(PropertyType.OverloadsSinceService)
        {
        }

        public OverloadsSinceServiceProperty(int value) : base(PropertyType.OverloadsSinceService, value)
        {
        }

        public override string ToString()
        {
            return $"Overloads since service. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
