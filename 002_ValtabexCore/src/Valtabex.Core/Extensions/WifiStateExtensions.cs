using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class WifiStateExtensions
    {
        public static string GetDescription(this WifiState state)
        {
            switch (state)
            {
                case WifiState.Idle:
                    return "Idle";
                case WifiState.Init:
                    return "Init";
                case WifiState.Reconnect:
                    return "Reconnect";
                case WifiState.Scan:
                    return "Scan";
                case WifiState.NetworkConnect:
                    return "Network Connect";
                case WifiState.WebUpdate:
                    return "Get NTP Time";
                case WifiState.CloudConnect:
                    return "Cloud Connect";
                case WifiState.CloudConnecting:
                    return "Cloud Connecting";
                case WifiState.CloudIdle:
                    return "Cloud Idle";
                case WifiState.CloudPublish:
                    return "Cloud Publish";
                case WifiState.CloudPublishing:
                    return "Cloud Publishing";
                case WifiState.CloudReconnect:
                    return "Cloud Reconnect";
                case WifiState.FirmwareUpgrade:
                    return "Firmware Update";
                case WifiState.Ping:
                    return "Ping";
                case WifiState.PingIdle:
                    return "Ping Idle";
                case WifiState.Inactive:
                    return "Inactive";
                case WifiState.Disabled:
                    return "Disabled";
                case WifiState.Error:
                    return "Error";
                default:
                    return "Unknown";
            }
        }
    }
}
