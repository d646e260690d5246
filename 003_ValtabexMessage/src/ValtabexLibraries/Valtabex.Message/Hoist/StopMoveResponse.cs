/*
 * Builds or parses the stop-move reply. Its telegram type is Normal, the same as the request. The
 * building constructor calls CreateMessage with no data bytes, and the parser only keeps the
 * received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class StopMoveResponse : Message
    {
        public StopMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }
        public StopMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
