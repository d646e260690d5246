/*
 * Models the empty reply to a log-lift request. The sending constructor builds a payload holding
 * only the MESS_LOG_LIFT type, marks it as a response and calls CreateMessage. The parsing
 * constructor only keeps the received bytes, which must be a List<byte>.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class LogLiftResponse : Message
    {
        public LogLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.MESS_LOG_LIFT);
            DataBytes = dac.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public LogLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
