/*
 * Models the log-end telegram, which carries only its MESS_LOG_END message type and no fields. One
 * constructor builds it and calls CreateMessage. The other only stores the received bytes, which
 * must be a List<byte> for the as-cast to keep them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class LogEndMessage : Message
    {
        public LogEndMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.MESS_LOG_END);
            DataBytes = dac.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }
        public LogEndMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
