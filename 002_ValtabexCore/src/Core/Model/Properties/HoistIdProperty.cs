/*
 * Holds a hoist identifier string with read and written flags. The parameterless constructor
 * leaves Value null and marks the property written but not read. The string constructor stores the
 * id, sets IsRead and clears IsWritten. Read stores a new id and sets IsRead but leaves IsWritten
 * as it was.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class HoistIdProperty : IReadProperty, IWriteProperty
    {
        public HoistIdProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
        }

        public HoistIdProperty(string hoistId)
        {
            this.Value = hoistId;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.HoistId;
            }
        }

        public string Value { get; set; }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        public void Read(string hoistId)
        {
            this.Value = hoistId;
            this.IsRead = true;
        }

        public override string ToString()
        {
            return $"Hoist id. \"{this?.Value}\"; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
