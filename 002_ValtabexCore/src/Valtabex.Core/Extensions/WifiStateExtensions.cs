/*
 * Maps each named WifiState to a short display text through one switch, and anything else to
 * "Unknown". The texts are the member names without the WIFI_ prefix, in title case. The
 * exceptions are FW_UPDATE, which reads "Firmware Update", and GET_NTP_TIME, which keeps "NTP" in
 * capitals.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class WifiStateExtensions
    {
        public static string GetDescription(this WifiState state)
        {
            switch (state)
            {
                case WifiState.WIFI_IDLE:
                    return "Idle";
                case WifiState.WIFI_INIT:
                    return "Init";
                case WifiState.WIFI_RECONNECT:
                    return "Reconnect";
                case WifiState.WIFI_SCAN:
                    return "Scan";
                case WifiState.WIFI_NETWORK_CONNECT:
                    return "Network Connect";
                case WifiState.WIFI_GET_NTP_TIME:
                    return "Get NTP Time";
                // The cloud states come in pairs such as CONNECT and CONNECTING or PUBLISH and
                // PUBLISHING, whose texts differ only by the -ing ending. Code that matches on the
                // text must keep each pair apart.
                case WifiState.WIFI_CLOUD_CONNECT:
                    return "Cloud Connect";
                case WifiState.WIFI_CLOUD_CONNECTING:
                    return "Cloud Connecting";
                case WifiState.WIFI_CLOUD_IDLE:
                    return "Cloud Idle";
                case WifiState.WIFI_CLOUD_PUBLISH:
                    return "Cloud Publish";
                case WifiState.WIFI_CLOUD_PUBLISHING:
                    return "Cloud Publishing";
                case WifiState.WIFI_CLOUD_RECONNECT:
                    return "Cloud Reconnect";
                case WifiState.WIFI_FW_UPDATE:
                    return "Firmware Update";
                case WifiState.WIFI_PING:
                    return "Ping";
                case WifiState.WIFI_PING_IDLE:
                    return "Ping Idle";
                case WifiState.WIFI_INACTIVE:
                    return "Inactive";
                case WifiState.WIFI_DISABLED:
                    return "Disabled";
                case WifiState.WIFI_ERROR:
                    return "Error";
                // Any unlisted value, including a number with no named member, returns "Unknown"
                // instead of throwing.
                default:
                    return "Unknown";
            }
        }
    }
}
