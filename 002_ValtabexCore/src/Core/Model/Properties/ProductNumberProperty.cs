namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ProductNumberProperty : IReadProperty
    {
        public ProductNumberProperty()
        {
            this.IsRead = false;
            this.Number = 0;
        }

        public bool IsRead { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ProductNumber;
            }
        }

        public string Value
        {
            get
            {
                return this.Number.ToString();
            }
        }

        /// <summary>
        /// Because the setter is private, Read is the only way to change the number after
        /// construction.
        /// </summary>
        public int Number { get; private set; }

        public void Read(int number)
        {
            this.IsRead = true;
            this.Number = number;
        }

        public override string ToString()
        {
            return $"Product Number. Is read {this.IsRead}. {this.Value}";
        }
    }
}
