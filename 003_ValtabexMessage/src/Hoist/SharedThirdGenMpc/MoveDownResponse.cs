/*
 * Represents the reply to a move-down request. It can be built locally, carrying only the message
 * type, or wrapped around a received payload that is stored without reading any fields from it.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class MoveDownResponse : Message
    {
        public MoveDownResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            // The payload holds nothing but the message type, so no fields are added before the
            // bytes are taken.
            var dataArray = new DataArrayCreator(MessageType.MESS_MOVE_DOWN);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public MoveDownResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // The as cast keeps the list only when the caller passed a List<byte>; any other
            // sequence type leaves DataBytes null.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
