/*
 * Counter property for total lifts since the last service; the constructors give
 * CounterBasedProperty the fixed PropertyType and an optional starting value, and ToString reports
 * Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class TotalLiftsSinceServiceProperty : CounterBasedProperty
    {
        public TotalLiftsSinceServiceProperty() : base(PropertyType.TotalLiftsSinceService)
        {
        }

        public TotalLiftsSinceServiceProperty(int value) : base(PropertyType.TotalLiftsSinceService, value)
        {
        }

        public override string ToString()
        {
            return $"Total lift since service. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
