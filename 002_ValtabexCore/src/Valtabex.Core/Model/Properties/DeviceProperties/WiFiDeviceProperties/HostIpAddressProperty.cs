namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using System;
    using System.Net;
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi host ip address}" />
    public class HostIpAddressProperty : ISimpleReadWriteProperty<IPAddress>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HostIpAddressProperty"/> class.
        /// </summary>
        public HostIpAddressProperty()
        {
            this.Value = new IPAddress(new Byte[4]);
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HostIpAddressProperty"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public HostIpAddressProperty(IPAddress address)
        {
            this.Value = address;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiHostIpAddress;

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <summary>
        /// Gets or sets the value (host ip address). A IpAddress object with bytes <b>[0.0.0.0]</b> represents default
        /// empty value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public IPAddress Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi host ip address. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
