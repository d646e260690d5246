/*
 * Builds or parses a step-forward command that carries no payload fields. The building constructor
 * sets a Normal telegram type and calls CreateMessage without assigning DataBytes. The parsing
 * constructor only stores the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class StepForwardMessage : Message
    {
        public StepForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public StepForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
