/*
 * Represents an empty response tagged with ServiceRemindMessage. Building encodes only the message
 * type and calls CreateMessage after setting the response telegram type. Parsing stores the
 * received bytes and reads no fields, and ToString adds nothing to the base text.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ServiceRemindResponse : Message
    {
        public ServiceRemindResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.ServiceRemindMessage);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ServiceRemindResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Any sequence other than a List<byte> becomes null through the as-cast.
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
