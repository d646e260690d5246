namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi wpa key}" />
    public class WpaKeyProperty : ISimpleReadWriteProperty<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WpaKeyProperty"/> class.
        /// </summary>
        public WpaKeyProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
            this.Value = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WpaKeyProperty"/> class.
        /// </summary>
        /// <param name="wpaKey">The wpa key.</param>
        public WpaKeyProperty(string wpaKey)
        {
            this.Value = wpaKey;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiWpaKey;

        /// <summary>
        /// Gets or sets the value (WiFi wpa key). The default empty value is an <b>string.Empty</b> value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public string Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi wpa key. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
