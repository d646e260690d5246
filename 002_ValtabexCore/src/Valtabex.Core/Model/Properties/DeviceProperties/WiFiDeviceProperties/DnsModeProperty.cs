namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi DNS mode}" />
    public class DnsModeProperty : ISimpleReadWriteProperty<DnsMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DnsModeProperty"/> class.
        /// </summary>
        public DnsModeProperty()
        {
            this.Value = DnsMode.Auto;
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DnsModeProperty"/> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public DnsModeProperty(DnsMode mode)
        {
            this.Value = mode;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiDnsMode;

        /// <inheritdoc />
        public DnsMode Value { get; set; }

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi DNS mode. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
