/*
 * Builds or wraps a move forward command with no payload fields. The building constructor writes
 * an empty payload under MessageType.MoveForward with TelegramType.Normal and calls CreateMessage;
 * the receiving constructor only keeps the bytes it is given.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class MoveForwardMessage : Message
    {
        public MoveForwardMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MoveForward);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public MoveForwardMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
