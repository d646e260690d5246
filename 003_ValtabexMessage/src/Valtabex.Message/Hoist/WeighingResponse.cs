/*
 * Mirrors the weighing request as a Response telegram. One constructor builds and frames a reply
 * with an empty payload; the other keeps received data bytes unparsed.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class WeighingResponse : Message
    {
        public WeighingResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.Weighing);
            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public WeighingResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // No fields are read from the received bytes, and CreateMessage is not called on this
            // path.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
