/*
 * Builds or wraps a move up command with no payload fields. The building constructor writes an
 * empty payload under MessageType.MoveUp with TelegramType.Normal and calls CreateMessage; the
 * receiving constructor only keeps the bytes it is given.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class MoveUpMessage : Message
    {
        public MoveUpMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MoveUp);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public MoveUpMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
