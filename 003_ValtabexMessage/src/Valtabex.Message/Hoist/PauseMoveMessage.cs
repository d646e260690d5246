/*
 * Builds a normal pause-move telegram between two addresses, either generating its data bytes from
 * the message type or storing bytes supplied by the caller.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class PauseMoveMessage : Message
    {
        public PauseMoveMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The payload is derived solely from the pause-move message type.
            DataBytes = new DataArrayCreator(MessageType.MESS_PAUSE_MOVE).DataBytes;

            CreateMessage();
        }


        public PauseMoveMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // Unlike the other constructor, this one stores the bytes without calling
            // CreateMessage.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
