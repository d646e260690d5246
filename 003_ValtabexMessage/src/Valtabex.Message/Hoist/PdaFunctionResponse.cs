/*
 * Builds or wraps the reply to a PDA function telegram. It uses the request's
 * MessageType.PdaFunction with an empty payload, and TelegramType.Response marks it as the reply;
 * the receiving constructor only stores the given bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class PdaFunctionResponse : Message
    {
        public PdaFunctionResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.PdaFunction);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }


        public PdaFunctionResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
