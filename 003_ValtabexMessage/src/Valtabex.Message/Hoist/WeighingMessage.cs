/*
 * Defines a normal weighing telegram that has no fields of its own.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class WeighingMessage : Message
    {
        public WeighingMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(
            destinationAddress, sourceAddress)
        {
            // The creator gets only the message type and no further bytes, so DataBytes holds just
            // what the creator produces for that type before CreateMessage frames it.
            var dataArrayCreator = new DataArrayCreator(MessageType.Weighing);
            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public WeighingMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
