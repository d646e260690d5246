/*
 * Wraps a ModuleCommunicationFlag enum value as a property with a fixed PropertyType. Flag can be
 * changed after construction. Value and ToString both print the enum through its own ToString, so
 * renaming an enum member changes the text they produce.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ModuleCommunicationFlagProperty : IProperty
    {
        public ModuleCommunicationFlagProperty(ModuleCommunicationFlag flag)
        {
            this.Flag = flag;
        }

        public ModuleCommunicationFlag Flag { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ModuleCommunicationFlag;
            }
        }

        public string Value
        {
            get
            {
                return this.Flag.ToString();
            }
        }

        public override string ToString()
        {
            return $"Module communication flag: {this.Flag}";
        }
    }
}
