namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{EAP username}" />
    public class EapUserNameProperty : ISimpleReadWriteProperty<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EapUserNameProperty"/> class.
        /// </summary>
        public EapUserNameProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
            this.Value = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EapUserNameProperty"/> class.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        public EapUserNameProperty(string userName)
        {
            this.Value = userName;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiEapUserName;

        /// <summary>
        /// Gets or sets the value (EAP username). The default empty value is an <b>string.Empty</b> value.
        /// </summary>
        /// <inheritdoc cref="IProperty.Value" />
        public string Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"EAP user name. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
