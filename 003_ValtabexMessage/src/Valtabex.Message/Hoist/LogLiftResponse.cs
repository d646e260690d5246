/*
 * Builds or wraps the reply to a log lift telegram. The building constructor sends an empty
 * payload under MessageType.LogLift, the same type as the request, with TelegramType.Response
 * marking it as the reply; the receiving constructor only stores the bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class LogLiftResponse : Message
    {
        public LogLiftResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.LogLift);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }


        public LogLiftResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
