using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Plain answer of the WiFi module (MESS_WIFI_RESPONSE, MESS_WIFI_CONFIG_PASSWORD):
    /// carries the message type the module responded to.
    /// </summary>
    [DataContract]
    public class WifiResponse : WifiMessage
    {
        private WifiResponse(Hoist.Message first, MessageType response)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            Response = response;
        }

        /// <summary>
        /// MessageType of the answer: the <see cref="WifiMessageResponse.Response"/> of a
        /// <see cref="WifiMessageResponse"/>, otherwise the MessageType of the received message.
        /// </summary>
        public MessageType Response { get; }

        public override string ToString() => $"{base.ToString()}, MessageType: {Response}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var first = messages[0];
            var response = first is WifiMessageResponse wifiMessageResponse ? wifiMessageResponse.Response : first.MessageType;
            return new WifiResponse(first, response);
        }
    }
}
