/*
 * Represents a response with no fields, tagged with SetAdcGainOffsetMessage. Building encodes only
 * the message type, marks the telegram as a response and calls CreateMessage; parsing just stores
 * the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetAdcGainOffsetResponse : Message
    {
        public SetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.SetAdcGainOffsetMessage);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Requires a List<byte>, because the as-cast gives null for any other sequence.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
