using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class WirelessEventExtensions
    {
        public static string GetDescription(this WirelessEvent ev)
        {
            switch (ev)
            {
                case WirelessEvent.NONE:
                    return "None";
                case WirelessEvent.DRIVER_INIT_FAILED:
                    return "Driver init failed";
                case WirelessEvent.DEVICE_INIT_FAILED:
                    return "Device init failed";
                case WirelessEvent.INIT_FAILED:
                    return "Init failed";
                case WirelessEvent.DEINIT_FAILED:
                    return "Deinit failed";
                case WirelessEvent.SSID_NOT_FOUND:
                    return "SSID not found";
                case WirelessEvent.NETWORK_CONNECTION_FAILED:
                    return "Network connection failed";
                case WirelessEvent.NETWORK_DISCONNECT_FAILED:
                    return "Network disconnect failed";
                case WirelessEvent.DHCP_FAILED:
                    return "DHCP failed";
                case WirelessEvent.STATIC_IP_FAILED:
                    return "Static IP failed";
                case WirelessEvent.GET_FWVERSION_FAILED:
                    return "Get FW version failed";
                case WirelessEvent.STORAGE_READ_FAILED:
                    return "Storage read failed";
                case WirelessEvent.SET_FEATURES_FAILED:
                    return "Set features failed";
                case WirelessEvent.FW_UPGRADE_FAILED:
                    return "FW upgrade failed";
                case WirelessEvent.GET_MAC_ADDRESS_FAILED:
                    return "Get MAC address failed";
                case WirelessEvent.NTP_DNS_REQUEST_FAIL:
                    return "NTP DNS request failed";
                case WirelessEvent.NTP_SOCKET_FAILED:
                    return "NTP socket failed";
                case WirelessEvent.NTP_CONNECT_FAILED:
                    return "NTP connect failed";
                case WirelessEvent.NTP_SEND_DATA_FAILED:
                    return "NTP send data failed";
                case WirelessEvent.NTP_RECEIVE_DATA_FAILED:
                    return "NTP receive data failed";
                case WirelessEvent.SCAN_FAILED:
                    return "Scan failed";
                case WirelessEvent.RTC_SET_FAILED:
                    return "RTC set failed";
                case WirelessEvent.CLOUD_CONNECTION_STRING_FAIL:
                    return "Cloud connection string failed";
                case WirelessEvent.CLOUD_CALLBACK_FAIL:
                    return "Cloud callback failed";
                case WirelessEvent.CLOUD_CONNECTION_FAILED:
                    return "Cloud connection failed";
                case WirelessEvent.CLOUD_SEND_FAILED:
                    return "Cloud send failed";
                case WirelessEvent.CLOUD_INVALID_CERTIFICATE_FAIL:
                    return "Cloud invalid certificate";
                case WirelessEvent.CLOUD_SET_CERTIFICATE_FAILED:
                    return "Cloud set certificate failed";
                case WirelessEvent.CLOUD_CA_CERTIFICATE_FAILED:
                    return "Cloud CA certificate failed";
                case WirelessEvent.CLOUD_CLIENT_CERTIFICATE_FAILED:
                    return "Cloud client certificate failed";
                case WirelessEvent.CLOUD_PRIVATE_KEY_FAILED:
                    return "Cloud private key failed";
                case WirelessEvent.ERROR_COUNT:
                    return "Error count";
                case WirelessEvent.STATUS_REINIT:
                    return "Status reinit";
                case WirelessEvent.CLOUD_CONNECTED:
                    return "Cloud connected";
                case WirelessEvent.FW_UPGRADE_SUCCEEDED:
                    return "FW upgrade succeeded";
                case WirelessEvent.FW_INCOMPATIBLE:
                    return "FW version incompatible";
                case WirelessEvent.CLOUD_CONNECT_RETRY:
                    return "Cloud connection retry";
                case WirelessEvent.SECURITY_MODE_NOT_SUPPORTED:
                    return "Security mode not supported";

                default:
                    return "Unknown";
            }
        }
    }
}
