namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class MacAddressProperty : IReadProperty
    {
        public MacAddressProperty()
        {
            this.IsRead = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.WiFiMacAddress;
            }
        }

        public string Value
        {
            get
            {
                // Returns the stored string as is, so Value is null until MacAddress is set.
                return this.MacAddress;
            }
        }

        public bool IsRead { get; set; }

        public string MacAddress { get; set; }

        public override string ToString()
        {
            return $"WiFi mac address. {this?.Value}; IsRead: {this.IsRead};";
        }
    }
}
