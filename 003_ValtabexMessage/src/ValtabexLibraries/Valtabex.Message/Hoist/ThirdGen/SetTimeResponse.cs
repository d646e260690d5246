/*
 * Builds or parses the reply to the set-time request, which carries no payload beyond the
 * MESS_SET_TIME type written by DataArrayCreator. The building path marks it Response and calls
 * CreateMessage, while the parsing path only keeps the received bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetTimeResponse : Message
    {
        public SetTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_TIME);
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Nothing is read from the bytes, and the as cast keeps them only when they are a
            // List<byte>.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
