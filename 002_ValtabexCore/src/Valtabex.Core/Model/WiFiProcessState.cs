/*
 * Holds an immutable snapshot of a WiFi module's process state: the last successful, current and
 * expected commands, the last error code, the module type and the firmware version. AreDefaults
 * tells whether every field still holds its default, and ToString writes all fields plus that flag
 * on one line for logging.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.WiFi
{
    public class WiFiProcessState
    {
        /// <summary>
        /// AreDefaults is true only when all six properties equal these constants.
        /// </summary>
        private const WiFiModuleCommand DefaultWiFiModuleCommandValue = WiFiModuleCommand.NONE;
        private const int DefaultErrorCodeValue = 0;
        private const WiFiModuleType DefaultWiFiModuleTypeValue = WiFiModuleType.Unknown;
        private const string DefaultWiFiFwVersionValue = "";

        /// <summary>
        /// Values are stored exactly as given, with no validation.
        /// </summary>
        public WiFiProcessState(WiFiModuleCommand lastSuccessfulCommand, WiFiModuleCommand currentCommand, ushort lastErrorCode, WiFiModuleCommand expectedCommand, WiFiModuleType moduleType, string wiFiFwVersion)
        {
            this.LastSuccessfulCommand = lastSuccessfulCommand;
            this.CurrentCommand = currentCommand;
            this.LastErrorCode = lastErrorCode;
            this.ExpectedCommand = expectedCommand;
            this.WiFiModuleType = moduleType;
            this.WiFiFwVersion = wiFiFwVersion;
        }

        public WiFiModuleCommand LastSuccessfulCommand { get; }
        public WiFiModuleCommand CurrentCommand { get; }
        public ushort LastErrorCode { get; }
        public WiFiModuleCommand ExpectedCommand { get; }
        public WiFiModuleType WiFiModuleType { get; }
        public string WiFiFwVersion { get; }
        public bool AreDefaults() => LastSuccessfulCommand == DefaultWiFiModuleCommandValue
                                     && CurrentCommand == DefaultWiFiModuleCommandValue
                                      && LastErrorCode == DefaultErrorCodeValue
                                      && ExpectedCommand == DefaultWiFiModuleCommandValue
                                      && WiFiModuleType == DefaultWiFiModuleTypeValue
                                      && WiFiFwVersion == DefaultWiFiFwVersionValue;

        /// <summary>
        /// Example: a state holding all defaults yields text with "Last successful: NONE; Current:
        /// NONE; Error: 0; Expected: NONE; Module type: Unknown;" and ends with "Defaults: True;".
        /// </summary>
        public override string ToString()
        {
            return
                $"{"WiFi process state; IsRead: "}" +
                $"{$"Last successful: {this.LastSuccessfulCommand}; "}" +
                $"{$"Current: {this.CurrentCommand}; "}" +
                $"{$"Error: {this.LastErrorCode}; "}" +
                $"{$"Expected: {this.ExpectedCommand}; "}" +
                $"{$"Module type: {this.WiFiModuleType}; "}" +
                $"{$"WiFi FW version: {this.WiFiFwVersion}; "}" +
                $"{$"Defaults: {this.AreDefaults()};"}";
        }
    }
}
