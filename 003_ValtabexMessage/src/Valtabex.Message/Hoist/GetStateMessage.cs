/*
 * Represents the get-state request, sent under the DigitalCeilingGetState message type and
 * carrying no payload fields. Building encodes only that type and calls CreateMessage, while
 * parsing stores the received bytes unchanged. There is no ToString override, so the base text is
 * used.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetStateMessage : Message
    {
        public GetStateMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.DigitalCeilingGetState);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public GetStateMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<Byte>;
        }

    }
}
