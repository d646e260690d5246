/*
 * Represents the response to a service stop request, whose payload is only the MESS_SERVICE_STOP
 * message type. One constructor builds that payload and calls CreateMessage, the other keeps
 * received data bytes, and ToString adds nothing to the base text.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ServiceStopResponse : Message
    {
        public ServiceStopResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SERVICE_STOP);
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// No fields follow the message type, so no value is read from the received bytes.
        /// </summary>
        public ServiceStopResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
