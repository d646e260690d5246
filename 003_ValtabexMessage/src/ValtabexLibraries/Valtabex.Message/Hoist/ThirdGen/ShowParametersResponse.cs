/*
 * Builds or parses the reply to the show-parameters request, which carries only the
 * MESS_SHOW_PARAMETERS type and is marked Response. The building path calls CreateMessage, while
 * the parsing path stores the received bytes without reading any field.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ShowParametersResponse : Message
    {
        public ShowParametersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SHOW_PARAMETERS);
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public ShowParametersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // The as cast keeps the bytes only when they are a List<byte>.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
