using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class RestartScaleResponse : Message
    {
        public RestartScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            // The response reuses the request's message type, so only TelegramType tells the two
            // apart.
            var dac = new DataArrayCreator(MessageType.RestartScaleMessage);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public RestartScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
