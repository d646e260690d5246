/*
 * Represents the reply to a restart-scale request, with a payload that holds only the message
 * type. One constructor builds and finalizes an outgoing reply. The other stores received bytes
 * and reads no fields from them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class RestartScaleResponse : Message
    {
        public RestartScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_RESTART_SCALE);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Response;
            // Finalizes only after the payload and the Response telegram type are set.
            CreateMessage();
        }

        public RestartScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
        }

        public override string ToString()
        {
            // Returns an empty string instead of null if the base gives null.
            return base.ToString() ?? "";
        }

    }
}
