/*
 * Builds and parses a MESS_WIFI request. The building constructor appends a single fixed byte,
 * 0x80, after seeding the creator with the type, and then calls CreateMessage. The parsing
 * constructor keeps the received bytes without reading them. ToString tags the base text with
 * MESS_WIFI_WIFI_INFO.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetWiFiInfoMessage : Message
    {
        public GetWiFiInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The received bytes, including the fixed byte, are not interpreted here.
            DataBytes = dataBytes as List<byte>;
        }


        public GetWiFiInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI);
            // Every request sends this same byte, because the constructor takes no argument to
            // change it.
            dataArrayCreator.AddByte(0x80);
            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public override string ToString()
        {
            return base.ToString() + ", MESS_WIFI_WIFI_INFO";
        }
    }
}
