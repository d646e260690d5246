/*
 * Read-only product label property; the constructor stores the string once in Value, which has no
 * setter, and ToString puts a fixed caption in front of it.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ProductLabel : IProperty
    {
        public ProductLabel(string label)
        {
            this.Value = label;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ProductLabel;
            }
        }

        public string Value { get; }

        public override string ToString()
        {
            return "Product label. " + (this?.Value);
        }
    }
}
