/*
 * Builds or parses a stop-move command with no payload fields. The building constructor sets a
 * Normal telegram type and calls CreateMessage without assigning DataBytes. The parsing
 * constructor only keeps the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class StopMoveMessage : Message
    {
        public StopMoveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public StopMoveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
