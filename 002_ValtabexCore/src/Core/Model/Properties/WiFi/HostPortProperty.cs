namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class HostPortProperty : IReadProperty, IWriteProperty
    {
        public HostPortProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
        }

        public HostPortProperty(ushort hostPort)
        {
            this.HostPort = hostPort;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.WiFiHostPort;
            }
        }

        public string Value
        {
            get
            {
                // Shows the port in decimal; because it is a ushort, the value always lies in the
                // range 0 to 65535.
                return this.HostPort.ToString();
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        /// <summary>
        /// Setting the port directly leaves both flags unchanged.
        /// </summary>
        public ushort HostPort { get; set; }

        public override string ToString()
        {
            return $"WiFi host port. {this?.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
