namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Message.Enums;
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi protection mode}" />
    public class ProtectionModeProperty : ISimpleReadWriteProperty<ProtectionMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectionModeProperty"/> class.
        /// </summary>
        public ProtectionModeProperty()
        {
            this.Value = 0;
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectionModeProperty"/> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public ProtectionModeProperty(ProtectionMode mode)
        {
            this.Value = mode;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiProtectionMode;

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <inheritdoc />
        public ProtectionMode Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi protection mode. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
