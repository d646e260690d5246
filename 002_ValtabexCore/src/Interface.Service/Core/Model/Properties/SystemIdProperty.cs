namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class SystemIdProperty : IReadProperty, IWriteProperty
    {
        public SystemIdProperty(int systemId)
        {
            this.SystemId = systemId;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public SystemIdProperty()
        {
            this.SystemId = 0;
            this.IsRead = false;
            this.IsWritten = true;
        }

        public bool IsRead { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.SystemId;
            }
        }

        public string Value
        {
            get
            {
                // Shows the id as eight lowercase hex digits with leading zeros. For example, 255
                // gives "000000ff", and -1 gives "ffffffff" because negative ints are formatted as
                // their two's-complement bits.
                return this.SystemId.ToString("x8");
            }
        }

        public int SystemId { get; set; }

        public bool IsWritten { get; set; }

        public void Read(int systemId)
        {
            this.SystemId = systemId;
            this.IsRead = true;
        }

        public override string ToString()
        {
            return $"System id. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
