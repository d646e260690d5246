/*
 * Holds a module serial string with read and written flags. The parameterless constructor leaves
 * Value null and marks the property written but not read. The string constructor and Read store
 * the serial and set IsRead; only the constructor clears IsWritten.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class ModuleSerialProperty : IReadProperty, IWriteProperty
    {
        public ModuleSerialProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
        }

        public ModuleSerialProperty(string serial)
        {
            this.Value = serial;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ModuleSerial;
            }
        }

        public string Value { get; set; }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        public void Read(string moduleSerial)
        {
            this.Value = moduleSerial;
            this.IsRead = true;
        }

        public override string ToString()
        {
            // A null or empty serial leaves the trailing text empty, so the output ends after the
            // flags.
            var text = "";

            if (this.Value != null && !this.Value.Equals(""))
            {
                text = this.Value;
            }

            return $"Module serial. IsRead: {this.IsRead}; IsWritten {this.IsWritten}; {text}";
        }
    }
}
