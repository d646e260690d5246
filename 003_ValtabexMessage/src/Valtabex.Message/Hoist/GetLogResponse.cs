/*
 * Replies to a log event request with a MessageLogEvent payload that holds no fields, as a
 * Response telegram. The address-only constructor encodes just the type and calls CreateMessage.
 * The byte constructor stores the received bytes without reading them or calling CreateMessage,
 * and ToString adds nothing to the base text.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetLogResponse : Message
    {
        public GetLogResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageLogEvent);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetLogResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
