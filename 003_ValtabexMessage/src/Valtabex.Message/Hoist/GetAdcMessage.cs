/*
 * Builds or wraps an ADC status request that carries nothing beyond the MessageAdcStatus type. The
 * address-only constructor encodes that type and calls CreateMessage. The byte constructor only
 * stores the received bytes as a Normal telegram, without reading any field or calling
 * CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetAdcMessage : Message
    {
        public GetAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageAdcStatus);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public GetAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // Only a List<byte> argument is kept, because the as cast leaves DataBytes null for
            // any other sequence.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
