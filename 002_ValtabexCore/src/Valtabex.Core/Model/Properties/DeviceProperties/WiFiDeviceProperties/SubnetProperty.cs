namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;
    using System;
    using System.Net;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi subnet ip address}" />
    public class SubnetProperty : ISimpleReadWriteProperty<IPAddress>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubnetProperty"/> class.
        /// </summary>
        public SubnetProperty()
        {
            this.Value = new IPAddress(new Byte[4]);
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubnetProperty"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public SubnetProperty(IPAddress address)
        {
            this.Value = address;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiSubnet;

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <summary>
        /// Gets or sets the value (WiFi subnet ip address). A IpAddress object with bytes <b>[0.0.0.0]</b> represents default
        /// empty value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public IPAddress Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi subnet ip address. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
