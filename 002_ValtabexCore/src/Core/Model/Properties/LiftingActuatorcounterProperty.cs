/*
 * Counter property for the lifting actuator; the constructors pass the fixed PropertyType and an
 * optional starting value to CounterBasedProperty, and ToString reports Value and both flags.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class LiftingActuatorCounterProperty : CounterBasedProperty
    {
        public LiftingActuatorCounterProperty() : base(PropertyType.LiftingActuatorCounter)
        {
        }

        public LiftingActuatorCounterProperty(int value) : base(PropertyType.LiftingActuatorCounter, value)
        {
        }

        public override string ToString()
        {
            return $"LiftingActuator counter. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten};";
        }
    }
}
