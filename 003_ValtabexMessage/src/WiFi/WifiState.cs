/*
 * One-byte WiFi state codes, 18 of them, running from WIFI_IDLE at 0x00 to WIFI_ERROR at 0x11 with
 * no gaps.
 */
namespace Valtabex.Message.Enums
{
    public enum WifiState : byte
    {
        WIFI_IDLE = 0x00,
        WIFI_INIT = 0x01,
        WIFI_RECONNECT = 0x02,
        WIFI_SCAN = 0x03,
        WIFI_NETWORK_CONNECT = 0x04,
        WIFI_GET_NTP_TIME = 0x05,
        /// <summary>
        /// The six cloud states take the consecutive codes 0x06 to 0x0B.
        /// </summary>
        WIFI_CLOUD_CONNECT = 0x06,
        WIFI_CLOUD_CONNECTING = 0x07,
        WIFI_CLOUD_IDLE = 0x08,
        WIFI_CLOUD_PUBLISH = 0x09,
        WIFI_CLOUD_PUBLISHING = 0x0A,
        WIFI_CLOUD_RECONNECT = 0x0B,
        WIFI_FW_UPDATE = 0x0C,
        WIFI_PING = 0x0D,
        WIFI_PING_IDLE = 0x0E,
        WIFI_INACTIVE = 0x0F,
        WIFI_DISABLED = 0x10,
        WIFI_ERROR = 0x11
    }
}
