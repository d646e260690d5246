/*
 * Represents the reply to a stop-move request, which carries no data fields because nothing is
 * added after the DataArrayCreator is made with MESS_STOP_MOVE. The building constructor marks the
 * telegram as Response and calls CreateMessage. The decoding constructor only keeps the received
 * bytes, since there is nothing to parse.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class StopMoveResponse : Message
    {
        public StopMoveResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_STOP_MOVE);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public StopMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
