namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class SsidProperty : IReadProperty, IWriteProperty
    {
        public SsidProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
            // Starts with an empty string rather than null, so Value has a string to return.
            this.Ssid = string.Empty;
        }

        public SsidProperty(string ssid)
        {
            this.Ssid = ssid;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.WiFiSsid;
            }
        }

        public string Value
        {
            get
            {
                return this.Ssid.ToString();
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        /// <summary>
        /// Setting the SSID directly leaves both flags unchanged.
        /// </summary>
        public string Ssid { get; set; }

        public override string ToString()
        {
            return $"WiFi SSID. {this?.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
