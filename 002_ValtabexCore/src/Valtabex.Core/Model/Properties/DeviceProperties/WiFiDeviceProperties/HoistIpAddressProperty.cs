namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;
    using System.Net;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi hoist ip address}" />
    public class HoistIpAddressProperty : ISimpleReadWriteProperty<IPAddress>
    {
        /// <summary>
        /// The DHCP address.
        /// </summary>
        private static readonly IPAddress DhcpAddress = new IPAddress(0);

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistIpAddressProperty" /> class.
        /// </summary>
        public HoistIpAddressProperty()
        {
            this.Value = new IPAddress(new byte[4]);
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistIpAddressProperty" /> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public HoistIpAddressProperty(IPAddress address)
        {
            this.Value = address;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiHoistIpAddress;

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <summary>
        /// Use DHCP to get ip address information for this interface. This valuie is <c>true</c> when 
        /// <see cref="Value"/> is set to DHCP address, <c>false</c> otherwise.
        /// </summary>
        public bool UseDhcp => this.Value.Equals(DhcpAddress);

        /// <summary>
        /// Gets or sets the value (hoist ip address). A IpAddress object with bytes <b>[0.0.0.0]</b> represents default
        /// empty value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public IPAddress Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi hoist ip address. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";

        /// <summary>
        /// Sets this instance to use DHCP ip address.
        /// </summary>
        public void SetToUseDhcp()
        {
            this.Value = DhcpAddress;
            this.IsRead = true;
            this.IsWritten = false;
        }
    }
}
