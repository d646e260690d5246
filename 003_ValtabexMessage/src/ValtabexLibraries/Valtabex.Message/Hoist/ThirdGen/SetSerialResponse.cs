/*
 * Builds or wraps a response telegram for the set-serial message type. The outbound constructor
 * encodes a payload that holds only the message type. The inbound constructor keeps received bytes
 * as they are and reads no fields from them.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetSerialResponse : Message
    {
        public SetSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SERIAL);
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            // Called only after DataBytes and TelegramType are assigned, and only on the outbound
            // path.
            CreateMessage();
        }

        public SetSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // DataBytes is set only when dataBytes is a List<byte>; any other sequence leaves it
            // null.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
