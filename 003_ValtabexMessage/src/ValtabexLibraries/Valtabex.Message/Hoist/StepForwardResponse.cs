/*
 * Builds or parses the step-forward reply. Its telegram type is Normal, like the request, not
 * Response as in the stat clear reply. The building constructor calls CreateMessage without data
 * bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class StepForwardResponse : Message
    {
        public StepForwardResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }
        public StepForwardResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
