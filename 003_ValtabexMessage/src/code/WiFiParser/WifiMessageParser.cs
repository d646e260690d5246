/*
 * Maps a group of hoist messages to a typed WiFi response. Only the first message's MessageType
 * chooses the parser. The whole collection is then passed to that parser, except for the log-lift
 * case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.WiFi;

namespace Valtabex.Message.WiFiParser
{
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiMessageParser
    {
        /// <summary>
        /// Returns whatever the chosen ParseMessage builds. An unlisted message type throws
        /// ArgumentException.
        /// </summary>
        public static WifiMessage ParseMessage(IEnumerable<Hoist.Message> messages)
        {
            // A List is reused without copying. Other sequences are copied once so the first
            // element can be indexed.
            var messageCollection = messages as List<Hoist.Message> ?? messages.ToList();
            // An empty collection throws here from the list indexer before any case is chosen.
            // Messages after the first do not affect which parser runs.
            switch (messageCollection[0].MessageType)
            {
                case MessageType.MESS_WIFI_AREA:

                    return WifiResponseArea.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_AP_SSID:

                    return WifiResponseSsid.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_BAND:

                    return WifiResponseBand.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_CONFIG_PASSWORD:

                    // A config-password message is parsed as a generic WifiResponse, the same as
                    // MESS_WIFI_RESPONSE further down.
                    return WifiResponse.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_DNS:

                    return WifiResponseDns.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_EAP_METHOD:

                    return WifiResponseEapMethod.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_EAP_PASSWORD:

                    return WifiResponseEapPassword.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_EAP_USERNAME:

                    return WifiResponseEapUsername.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_GATE_WAY:

                    return WifiResponseGateway.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_HOST_IP:

                    return WifiResponseHostIp.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_HOST_PORT:

                    return WifiResponseHostPort.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_HOST_URL:

                    return WifiResponseHostUrl.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_IP:

                    return WifiResponseIp.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_PROTECTION:

                    return WifiResponseProtection.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_RESPONSE:

                    // Shares WifiResponse with MESS_WIFI_CONFIG_PASSWORD. Both types give the same
                    // response class.
                    return WifiResponse.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_SUB_NET:

                    return WifiResponseSubnet.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_WEP_KEY:

                    return WifiResponseWep.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_WPA_PSK:

                    return WifiResponseWpaPsk.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_MAC_ADDRESS:

                    return WifiResponseMacAddress.ParseMessage(messageCollection);

                case MessageType.MESS_WIFI_CUSTOMER_ID:

                    return WifiResponseCustomerId.ParseMessage(messageCollection);

                case MessageType.MESS_LOG_LIFT:

                    // The message contents are ignored for this type, because the parser takes no
                    // arguments.
                    return WifiResponseFakeLog.ParseMessage();

                case MessageType.MESS_GET_HOIST_SERIAL:

                    // Serial requests are listed here next to the WiFi types, so this parser also
                    // handles this hoist message type.
                    return WifiResponseSerial.ParseMessage(messageCollection);

                default:

                    // Any other type, including one that is declared but not listed above, ends up
                    // here.
                    throw new ArgumentException("Wrong message type!");
            }
        }
    }
}
