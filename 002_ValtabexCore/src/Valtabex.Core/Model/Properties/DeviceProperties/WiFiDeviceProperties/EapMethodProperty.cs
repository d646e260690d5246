namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Message.Enums;
    using Enums;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi EAP method}" />
    public class EapMethodProperty : ISimpleReadWriteProperty<EapMethod>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EapMethodProperty"/> class.
        /// </summary>
        public EapMethodProperty()
        {
            // ReSharper disable once IntroduceOptionalParameters.Global
            this.Value = EapMethod.NONE;
            // Without an argument the instance starts with EapMethod.NONE and is flagged for
            // writing. The other constructor flags a supplied method as read instead.
            this.IsRead = false;
            this.IsWritten = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EapMethodProperty"/> class.
        /// </summary>
        /// <param name="method">The method.</param>
        public EapMethodProperty(EapMethod method)
        {
            // IsRead and IsWritten are set opposite to each other here and in the parameterless
            // constructor, so each new instance starts in exactly one of the two modes.
            this.Value = method;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiEapMethod;

        /// <inheritdoc />
        string IProperty.Value => this.Value.ToString();

        /// <inheritdoc />
        public EapMethod Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi EAP method. {this?.Value}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
