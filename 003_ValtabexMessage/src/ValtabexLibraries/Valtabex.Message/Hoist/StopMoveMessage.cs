/*
 * Builds the stop-move telegram the same way: the two-address constructor fills stop-move data
 * bytes and calls CreateMessage, while the three-argument one only stores the caller's bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StopMoveMessage : Message
    {
        public StopMoveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = new DataArrayCreator(MessageType.MESS_STOP_MOVE).DataBytes;
            CreateMessage();
        }

        public StopMoveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // Only a List<byte> argument is kept here; other sequences leave DataBytes null.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
