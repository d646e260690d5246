/*
 * Builds and parses the MESS_SERVICE_EVENT response, an acknowledgement with no data fields beyond
 * the message type. The empty constructor creates the telegram with CreateMessage. The byte
 * constructor only stores the received data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ServiceEventResponse : Message
    {
        public ServiceEventResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SERVICE_EVENT);
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ServiceEventResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Nothing is decoded here, because the response defines no fields.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
