/*
 * Wraps a ModuleCommunicationState enum value as a property with a fixed PropertyType. State can
 * be changed after construction. Value and ToString both print the enum through its own ToString,
 * so renaming an enum member changes the text they produce.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ModuleCommunicationStateProperty : IProperty
    {
        public ModuleCommunicationStateProperty(ModuleCommunicationState state)
        {
            this.State = state;
        }

        public ModuleCommunicationState State { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ModuleCommunicationState;
            }
        }

        public string Value
        {
            get
            {
                return this.State.ToString();
            }
        }

        public override string ToString()
        {
            return $"Module state: {this.State}";
        }
    }
}
