/*
 * Builds or wraps the reply to a move backward command. It uses the request's
 * MessageType.MoveBackward with an empty payload, and TelegramType.Response marks it as the reply;
 * the receiving constructor only stores the given bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class MoveBackwardResponse : Message
    {
        public MoveBackwardResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MoveBackward);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }


        public MoveBackwardResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
