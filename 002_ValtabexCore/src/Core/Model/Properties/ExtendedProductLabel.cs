/*
 * Holds one fixed extended product label string: the constructor sets it once, Value returns it
 * unchanged, and ToString adds a fixed text prefix in front of it.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ExtendedProductLabel : IProperty
    {
        public ExtendedProductLabel(string label)
        {
            this.Value = label;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ExtendedProductLabel;
            }
        }

        public string Value { get; }

        public override string ToString()
        {
            return "Extended product label. " + (this?.Value);
        }
    }
}
