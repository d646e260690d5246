namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Message.Enums;
    using Enums;

    /// <inheritdoc cref="ISimpleReadProperty" />
    public class WiFiProcessStateProperty : ISimpleReadProperty
    {
        #region Constants

        /// <summary>
        /// AreDefaults compares all five fields to these constants, so changing one changes both
        /// the initial state and what counts as defaults.
        /// </summary>
        private const WiFiModuleCommand DefaultWiFiModuleCommandValue = WiFiModuleCommand.NONE;
        /// <summary>
        /// This int constant is assigned to and compared with the ushort LastErrorCode. It must
        /// stay within 0 to 65535 or the constructor assignment no longer compiles.
        /// </summary>
        private const int DefaultErrorCodeValue = 0;
        /// <summary>
        /// Casting zero to the enum is valid whether or not WiFiModuleType names a zero member.
        /// </summary>
        private const WiFiModuleType DefaultWiFiModuleTypeValue = (WiFiModuleType)0;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WiFiProcessStateProperty"/> class.
        /// By default it is created in READ mode.
        /// </summary>
        /// <param name="read">If true, the instance is created as <see cref="IsRead"/>.</param>
        public WiFiProcessStateProperty(bool read = true)
        {
            this.IsRead = !read;
            this.LastSuccessfulCommand = DefaultWiFiModuleCommandValue;
            this.CurrentCommand = DefaultWiFiModuleCommandValue;
            this.LastErrorCode = DefaultErrorCodeValue;
            this.ExpectedCommand = DefaultWiFiModuleCommandValue;
            this.WiFiModuleType = DefaultWiFiModuleTypeValue;
        }

        /// <summary>
        /// Gets the last successful command.
        /// </summary>
        public WiFiModuleCommand LastSuccessfulCommand { get; internal set; }

        /// <summary>
        /// Gets the current command.
        /// </summary>
        public WiFiModuleCommand CurrentCommand { get; internal set; }

        /// <summary>
        /// Gets the last error code.
        /// </summary>
        public ushort LastErrorCode { get; internal set; }

        /// <summary>
        /// Gets the expected command.
        /// </summary>
        public WiFiModuleCommand ExpectedCommand { get; internal set; }

        /// <summary>
        /// Gets the type of the wi fi module.
        /// </summary>
        public WiFiModuleType WiFiModuleType { get; internal set; }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiProcessState;

        /// <inheritdoc />
        public string Value => this.ToString();

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <summary>
        /// Indicates whether this instance of <see cref="WiFiProcessStateProperty" /> has default values.
        /// </summary>
        /// <returns><c>true</c> if all properties has default values, <c>false</c> otherwise.</returns>
        public bool AreDefaults() =>
               this.LastSuccessfulCommand == DefaultWiFiModuleCommandValue &&
               this.CurrentCommand == DefaultWiFiModuleCommandValue &&
               this.LastErrorCode == DefaultErrorCodeValue &&
               this.ExpectedCommand == DefaultWiFiModuleCommandValue &&
               this.WiFiModuleType == DefaultWiFiModuleTypeValue;

        /// <summary>
        /// Value returns this text, so callers get a readable summary of every field rather than
        /// one value. It also reports the AreDefaults result.
        /// </summary>
        public override string ToString() => $"WiFi process state; IsRead: {this.IsRead}; " +
                                             $"Last successful: {this.LastSuccessfulCommand}; " +
                                             $"Current: {this.CurrentCommand}; " +
                                             $"Error: {this.LastErrorCode}; " +
                                             $"Expected: {this.ExpectedCommand}; " +
                                             $"Module type: {this.WiFiModuleType}; " +
                                             $"Defaults: {this.AreDefaults()};";
    }
}
