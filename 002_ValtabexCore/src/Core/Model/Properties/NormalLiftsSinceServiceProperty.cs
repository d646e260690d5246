/*
 * Counter property for normal lifts since the last service; the constructors give
 * CounterBasedProperty the fixed PropertyType and an optional starting value, and ToString reports
 * Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class NormalLiftsSinceServiceProperty : CounterBasedProperty
    {
        public NormalLiftsSinceServiceProperty() : base(PropertyType.NormalLiftsSinceService)
        {
        }

        public NormalLiftsSinceServiceProperty(int value) : base(PropertyType.NormalLiftsSinceService, value)
        {
        }

        public override string ToString()
        {
            return $"Normal lift since service. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
