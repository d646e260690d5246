using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// This class is used for messages on the WiFi.
    /// </summary>
    [DataContract]
    public class WifiMessageResponse : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Creates WifiMessageResponse object.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        public WifiMessageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_RESPONSE);
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Creates object of type WifiMessageResponse
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public WifiMessageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            if (dataArrayConsumer.HasBytesLeft())
            {
                Response = (MessageType)dataArrayConsumer.GetByte();
            }
        }

        /// <summary>
        /// MessageType of message.
        /// </summary>
        public MessageType Response { get; private set; }

        /// <summary>
        /// Returns a string containing MessageType.
        /// </summary>
        /// <returns>Return a string.</returns>
        public override string ToString() => $"{base.ToString()}, MessageType: {Response}";
    }
}
