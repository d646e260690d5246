/*
 * Represents the get-serial request, which has no payload fields. Building encodes only the
 * GetSerial message type and calls CreateMessage, while parsing just stores the received bytes as
 * DataBytes. GetSerialResponse uses the same message type with a Response telegram type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetSerialMessage : Message
    {
        public GetSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetSerial);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public GetSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<Byte>;
        }

        public override String ToString()
        {
            // Adds nothing to the base text, since the request has no fields of its own.
            return $"{base.ToString()}";
        }
    }
}
