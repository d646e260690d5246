/*
 * Builds or parses the reply to a stat clear request. It reuses the NormalStatClear payload type
 * with no fields added and marks the telegram as Response rather than Normal. The parsing
 * constructor only stores the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StatClearResponse : Message
    {
        public StatClearResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dc = new DataArrayCreator(MessageType.NormalStatClear);
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public StatClearResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
