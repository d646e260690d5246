/*
 * Carries the keep-alive reply: a single byte, Value, after the MESS_KEEP_ALIVE type, laid out the
 * same way as KeepAliveMessage but marked with TelegramType Response. One constructor encodes a
 * given byte and finalizes the frame with CreateMessage. The other decodes the byte from received
 * data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class KeepAliveResponse : Message
    {
        public KeepAliveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value)
            : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_KEEP_ALIVE);

            creator.AddByte(value);
            Value = value;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public KeepAliveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            
            // The as cast leaves DataBytes null when dataBytes is not a List<byte>, and the
            // consumer below then reads from it.
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Value = consumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }
}
