namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;
    using System.Net;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi DNS ip address one}" />
    public class DnsIpAddress1Property : ISimpleReadWriteProperty<IPAddress>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DnsIpAddress1Property"/> class.
        /// </summary>
        public DnsIpAddress1Property()
        {
            this.Value = new IPAddress(new byte[4]);
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DnsIpAddress1Property"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public DnsIpAddress1Property(IPAddress address)
        {
            this.Value = address;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiDnsIpAddressOne;

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <summary>
        /// Gets or sets the value (DNS ip address one). A IpAddress object with bytes <b>[0.0.0.0]</b> represents default
        /// empty value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public IPAddress Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi DNS ip address one. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
