/*
 * Wraps a received telegram whose data bytes are stored as given, with the type fixed to Normal
 * and no fields parsed from them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class UnknownResponse : Message
    {
        public UnknownResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
