namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;
    using Valtabex.Message.Enums;

    public class AreaProperty : IReadProperty, IWriteProperty
    {
        public AreaProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
        }

        public AreaProperty(WifiArea area)
        {
            this.Area = area;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.WiFiArea;
            }
        }

        public string Value
        {
            get
            {
                // Gives the name of the enum member, or the number as text when the value matches
                // no named member.
                return this.Area.ToString();
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        /// <summary>
        /// Setting the area directly leaves both flags unchanged.
        /// </summary>
        public WifiArea Area { get; set; }

        public override string ToString()
        {
            return $"WiFi area. \"{this?.Value}\"; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
