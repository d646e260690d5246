/*
 * Represents an empty response tagged with the ServiceStopMessage type. Building encodes only that
 * message type, sets the response telegram type and calls CreateMessage, while parsing keeps the
 * received bytes without decoding fields.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ServiceStopResponse : Message
    {
        public ServiceStopResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            // Uses the same message type as ServiceStopMessage; the response telegram type set
            // below is what tells the two apart.
            var dac = new DataArrayCreator(MessageType.ServiceStopMessage);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ServiceStopResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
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
