/*
 * Represents the Response-type reply to PopupExMessage under the same MESS_POPUP_EX type. The
 * building constructor adds no fields to the DataArrayCreator before calling CreateMessage. The
 * parsing constructor keeps the received bytes as DataBytes without reading anything from them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PopupExResponse : Message
    {
        public PopupExResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : 
            base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POPUP_EX);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public PopupExResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
