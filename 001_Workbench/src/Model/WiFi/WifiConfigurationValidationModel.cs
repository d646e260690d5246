namespace Workbench.Model
{
    /// <summary>What the Wi-Fi validation rules found for each input of the wizard (set by the rules, read by the wizard).</summary>
    public class WifiConfigurationValidationModel
    {
        public static WifiConfigurationValidationModel Validations { get; private set; } = new WifiConfigurationValidationModel();

        /// <summary>A wizard opened again starts with no error.</summary>
        public static void Reset() => Validations = new WifiConfigurationValidationModel();

        public bool SsidIsValid { get; set; } = true;
        public bool WpaKeyIsValid { get; set; } = true;
        public bool WepKeyIsValid { get; set; } = true;
        public bool EapUsernameIsValid { get; set; } = true;
        public bool EapPasswordIsValid { get; set; } = true;
        public bool CustomerIdentifierIsValid { get; set; } = true;
        public bool IpAddressIsValid { get; set; } = true;
        public bool SubnetIsValid { get; set; } = true;
        public bool GatewayIsValid { get; set; } = true;
        public bool DnsAddressOneIsValid { get; set; } = true;
        public bool DnsAddressTwoIsValid { get; set; } = true;
    }
}
