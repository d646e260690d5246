/*
 * Builds or parses the reply to the set-relay request, which echoes one byte. The building path
 * writes MESS_SET_RELAY and the byte with DataArrayCreator, keeps it in Value, marks the telegram
 * Response and calls CreateMessage. The parsing path reads Value from received bytes with
 * DataArrayConsumer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetRelayResponse : Message
    {
        public SetRelayResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_RELAY);
            creator.AddByte(value);
            Value = value;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetRelayResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Only a List<byte> gets through the as cast, and any other sequence leaves DataBytes
            // null.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads one byte into Value, and no CreateMessage call follows.
            Value = consumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }
}
