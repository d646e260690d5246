namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{EAP password}" />
    public class EapPasswordProperty : ISimpleReadWriteProperty<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EapPasswordProperty"/> class.
        /// </summary>
        public EapPasswordProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
            this.Value = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EapPasswordProperty"/> class.
        /// </summary>
        /// <param name="password">The password.</param>
        public EapPasswordProperty(string password)
        {
            this.Value = password;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiEapPassword;

        /// <summary>
        /// Gets or sets the value (EAP password). The default empty value is an <b>string.Empty</b> value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public string Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"EAP password. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
