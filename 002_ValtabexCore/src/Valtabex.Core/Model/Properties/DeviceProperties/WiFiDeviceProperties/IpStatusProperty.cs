namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;
    using System.Net;

    /// <inheritdoc cref="ISimpleReadProperty" />
    public class IpStatusProperty : ISimpleReadProperty
    {
        #region Constants

        private static readonly IPAddress DefaultIpAddress = new IPAddress(new byte[4]);

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="IpStatusProperty"/> class.
        /// Defaults to value: read = true.
        /// </summary>
        /// <param name="read">if set to <c>true</c> [read].</param>
        public IpStatusProperty(bool read = true)
        {
            this.IsRead = !read;
            this.HoistIpAddress = DefaultIpAddress;
            this.HostIpAddress = DefaultIpAddress;
            this.Subnet = DefaultIpAddress;
            this.GatewayAddress = DefaultIpAddress;
            this.DnsAddress = DefaultIpAddress;
        }

        /// <summary>
        /// Gets the hoist ip address.
        /// </summary>
        public IPAddress HoistIpAddress { get; internal set; }
        
        /// <summary>
        /// Gets the host ip address.
        /// </summary>
        public IPAddress HostIpAddress { get; internal set; }

        /// <summary>
        /// Gets the subnet.
        /// </summary>
        public IPAddress Subnet { get; internal set; }

        /// <summary>
        /// Gets the gateway address.
        /// </summary>
        public IPAddress GatewayAddress { get; internal set; }

        /// <summary>
        /// Gets the dns address.
        /// </summary>
        public IPAddress DnsAddress { get; internal set; }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiIpStatus;

        /// <inheritdoc />
        public string Value => this.ToString();

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <summary>
        /// Indicates whether this instance of <see cref="IpStatusProperty" /> has default values.
        /// </summary>
        /// <returns><c>true</c> if all properties has default values, <c>false</c> otherwise.</returns>
        public bool AreDefaults() =>
            this.HoistIpAddress.Equals(DefaultIpAddress) &&
            this.HostIpAddress.Equals(DefaultIpAddress) &&
            this.Subnet.Equals(DefaultIpAddress) &&
            this.GatewayAddress.Equals(DefaultIpAddress) &&
            this.DnsAddress.Equals(DefaultIpAddress);

        public override string ToString() => $"WiFi IP status; IsRead: {this.IsRead}; " +
                                             $"Hoist: {this.HoistIpAddress}; " +
                                             $"Host: {this.HostIpAddress}; " +
                                             $"Subnet: {this.Subnet}; " +
                                             $"Gateway: {this.GatewayAddress}; " +
                                             $"DNS: {this.DnsAddress}; " +
                                             $"Defaults: {this.AreDefaults()};";
    }
}
