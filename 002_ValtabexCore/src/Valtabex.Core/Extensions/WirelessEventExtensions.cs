/*
 * Turns a WirelessEvent into display text through one switch; any value that is not named returns
 * "Unknown". The texts use sentence case: only the first word is capitalized, and abbreviations
 * such as SSID, DHCP, NTP, FW, RTC, MAC and CA stay in capitals. That differs from the title-case
 * texts of the other helpers. Apart from ERROR_COUNT, the texts leave out the ERROR or STATUS part
 * of the name, so the text alone does not say whether an event is an error or a status.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class WirelessEventExtensions
    {
        public static string GetDescription(this WirelessEvent ev)
        {
            switch (ev)
            {
                // The no-error member gives "None", the same word the notification helper returns
                // for its NONE member.
                case WirelessEvent.WIRELESS_ERROR_NONE:
                    return "None";
                case WirelessEvent.WIRELESS_ERROR_DRIVER_INIT_FAILED:
                    return "Driver init failed";
                case WirelessEvent.WIRELESS_ERROR_DEVICE_INIT_FAILED:
                    return "Device init failed";
                case WirelessEvent.WIRELESS_ERROR_INIT_FAILED:
                    return "Init failed";
                case WirelessEvent.WIRELESS_ERROR_DEINIT_FAILED:
                    return "Deinit failed";
                case WirelessEvent.WIRELESS_ERROR_SSID_NOT_FOUND:
                    return "SSID not found";
                case WirelessEvent.WIRELESS_ERROR_NETWORK_CONNECTION_FAILED:
                    return "Network connection failed";
                case WirelessEvent.WIRELESS_ERROR_NETWORK_DISCONNECT_FAILED:
                    return "Network disconnect failed";
                case WirelessEvent.WIRELESS_ERROR_DHCP_FAILED:
                    return "DHCP failed";
                case WirelessEvent.WIRELESS_ERROR_STATIC_IP_FAILED:
                    return "Static IP failed";
                case WirelessEvent.WIRELESS_ERROR_GET_FW_VERSION_FAILED:
                    return "Get FW version failed";
                case WirelessEvent.WIRELESS_ERROR_STORAGE_READ_FAILED:
                    return "Storage read failed";
                case WirelessEvent.WIRELESS_ERROR_SET_FEATURES_FAILED:
                    return "Set features failed";
                case WirelessEvent.WIRELESS_ERROR_FW_UPGRADE_FAILED:
                    return "FW upgrade failed";
                case WirelessEvent.WIRELESS_ERROR_GET_MAC_ADDRESS_FAILED:
                    return "Get MAC address failed";
                // The five NTP members name separate steps: the DNS request, socket, connect, send
                // data and receive data. Each has its own text, so the text shows which step
                // failed.
                case WirelessEvent.WIRELESS_ERROR_NTP_DNS_REQ_FAILED:
                    return "NTP DNS request failed";
                case WirelessEvent.WIRELESS_ERROR_NTP_SOCKET_FAILED:
                    return "NTP socket failed";
                case WirelessEvent.WIRELESS_ERROR_NTP_CONNECT_FAILED:
                    return "NTP connect failed";
                case WirelessEvent.WIRELESS_ERROR_NTP_SEND_DATA_FAILED:
                    return "NTP send data failed";
                case WirelessEvent.WIRELESS_ERROR_NTP_RECEIVE_DATA_FAILED:
                    return "NTP receive data failed";
                case WirelessEvent.WIRELESS_ERROR_SCAN_FAILED:
                    return "Scan failed";
                case WirelessEvent.WIRELESS_ERROR_RTC_SET_FAILED:
                    return "RTC set failed";
                // Certificate and key failures are split into invalid certificate, set
                // certificate, CA certificate, client certificate and private key, each with its
                // own text.
                case WirelessEvent.WIRELESS_ERROR_CLOUD_CONNECTION_STRING_FAILED:
                    return "Cloud connection string failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_CALLBACK_FAILED:
                    return "Cloud callback failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_CONNECTION_FAILED:
                    return "Cloud connection failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_SEND_FAILED:
                    return "Cloud send failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_INVALID_CERTIFICATE:
                    return "Cloud invalid certificate";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_SET_CERTIFICATE_FAILED:
                    return "Cloud set certificate failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_CA_CERTIFICATE_FAILED:
                    return "Cloud CA certificate failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_CLIENT_CERTIFICATE_FAILED:
                    return "Cloud client certificate failed";
                case WirelessEvent.WIRELESS_ERROR_CLOUD_PRIVATE_KEY_FAILED:
                    return "Cloud private key failed";
                // WIRELESS_ERROR_COUNT is matched and described like any other member. Its text
                // keeps the word "Error", unlike the other error members.
                case WirelessEvent.WIRELESS_ERROR_COUNT:
                    return "Error count";
                // The status members drop the STATUS word too. For example,
                // WIRELESS_STATUS_CLOUD_CONNECTED reads "Cloud connected".
                case WirelessEvent.WIRELESS_STATUS_REINIT:
                    return "Status reinit";
                case WirelessEvent.WIRELESS_STATUS_CLOUD_CONNECTED:
                    return "Cloud connected";
                case WirelessEvent.WIRELESS_STATUS_FW_UPGRADE_SUCCEEDED:
                    return "FW upgrade succeeded";
                case WirelessEvent.WIRELESS_STATUS_FW_VERSION_INCOMPATIBLE:
                    return "FW version incompatible";
                // These two members carry the ERROR prefix but come after the status members. Case
                // order does not affect matching, because each label is compared by value.
                case WirelessEvent.WIRELESS_ERROR_CLOUD_CONNECTION_RETRY:
                    return "Cloud connection retry";
                case WirelessEvent.WIRELESS_ERROR_SECURITY_MODE_NOT_SUPPORTED:
                    return "Security mode not supported";

                // Any other value, including a number with no named member, returns "Unknown"
                // instead of throwing.
                default:
                    return "Unknown";
            }
        }
    }
}
