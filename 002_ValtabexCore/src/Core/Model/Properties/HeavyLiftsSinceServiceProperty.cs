/*
 * Counter property for heavy lifts since the last service; the constructors give
 * CounterBasedProperty the fixed PropertyType and an optional starting value, and ToString reports
 * Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class HeavyLiftsSinceServiceProperty : CounterBasedProperty
    {
        public HeavyLiftsSinceServiceProperty() : base(PropertyType.HeavyLiftsSinceService)
        {
        }

        public HeavyLiftsSinceServiceProperty(int value) : base(PropertyType.HeavyLiftsSinceService, value)
        {
        }

        public override string ToString()
        {
            return $"Heavy lift since service. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
