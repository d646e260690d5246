/*
 * Builds or wraps a Wi-Fi IP status request under MessageWifiIpStatus as a Normal telegram. The
 * address-only constructor encodes the type plus one 0x80 byte and calls CreateMessage. The byte
 * constructor keeps the received bytes without reading that byte or calling CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetIpStatusMessage : Message
    {
        public GetIpStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        public GetIpStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageWifiIpStatus);
            // GetIpStatusResponse writes the same byte first and skips it when parsing.
            dataArrayCreator.AddByte(0x80);

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public override string ToString()
        {
            return base.ToString() + ", MESS_WIFI_IP_STATUS";
        }
    }
}
