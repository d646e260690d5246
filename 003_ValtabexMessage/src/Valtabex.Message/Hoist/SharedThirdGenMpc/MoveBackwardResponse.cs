/*
 * Represents the Response telegram for MessageType.MESS_MOVE_BACKWARD between given addresses. It
 * is either encoded from the message type or built from data bytes passed in.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class MoveBackwardResponse : Message
    {
        public MoveBackwardResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_MOVE_BACKWARD);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            // CreateMessage is called last, after DataBytes and the Response type are set.
            CreateMessage();
        }

        public MoveBackwardResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // DataBytes is null unless the sequence is a List<byte>. No CreateMessage call is made
            // in this constructor.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
