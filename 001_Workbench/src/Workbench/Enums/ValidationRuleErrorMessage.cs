/*
 * Enumerates message keys for field validation errors, grouped by field. The custom identifier,
 * every address field and the order number each have an empty, a required-length and an invalid
 * message, while the EAP credentials and the SSID have only an empty one.
 */
namespace Workbench.Enums
{
    public enum ValidationRuleErrorMessage
    {
        CustomIdentifierEmptyMessage,
        CustomIdentifierRequiredLengthMessage,
        CustomIdentifierInvalidMessage,

        EapUsernameEmptyMessage,
        EapPasswordEmptyMessage,

        IpAddressEmptyMessage,
        IpAddressRequiredLengthMessage,
        IpAddressInvalidMessage,

        SubnetEmptyMessage,
        SubnetRequiredLengthMessage,
        SubnetInvalidMessage,

        GatewayEmptyMessage,
        GatewayRequiredLengthMessage,
        GatewayInvalidMessage,

        DnsAddressOneEmptyMessage,
        DnsAddressOneRequiredLengthMessage,
        DnsAddressOneInvalidMessage,

        DnsAddressTwoEmptyMessage,
        DnsAddressTwoRequiredLengthMessage,
        DnsAddressTwoInvalidMessage,

        SsidEmptyMessage,

        /// <summary>
        /// The Wi-Fi key gets an empty and a length message, but no invalid-format message.
        /// </summary>
        WifiKeyEmptyMessage,
        WifiKeyRequiredLengthMessage,

        OrderNumberEmptyMessage,
        OrderNumberRequiredLengthMessage,
        OrderNumberInvalidMessage
    }
}
