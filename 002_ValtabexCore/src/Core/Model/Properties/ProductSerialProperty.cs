namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ProductSerialProperty : IReadProperty, IWriteProperty
    {
        public ProductSerialProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
        }

        public ProductSerialProperty(string serial)
        {
            this.Value = serial;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ProductSerial;
            }
        }

        public string Value { get; set; }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        public void Read(string productSerial)
        {
            this.Value = productSerial;
            this.IsRead = true;
        }

        public override string ToString()
        {
            var text = "";

            // A null serial and an empty serial both print as nothing after the final semicolon.
            if (this.Value != null && !this.Value.Equals(""))
            {
                text = this.Value;
            }

            return $"Product serial. IsRead: {this.IsRead}; IsWritten {this.IsWritten}; {text}";
        }
    }
}
