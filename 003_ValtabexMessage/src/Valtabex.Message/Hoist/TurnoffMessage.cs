/*
 * Represents a turn-off telegram that carries a single byte value. It is either built from that
 * value for sending, or read back from received data bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TurnoffMessage : Message
    {
        public TurnoffMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) : base(
            destinationAddress, sourceAddress)
        {
            // The builder is seeded with the turn-off message type and then gets the value as its
            // only payload byte. CreateMessage runs only after DataBytes and TelegramType are both
            // assigned.
            var artc = new DataArrayCreator(MessageType.Turnoff);
            artc.AddByte(value);
            Value = value;
            DataBytes = artc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TurnoffMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            // Reads the same layout that the building constructor writes, so Value is the first
            // byte the consumer yields.
            Value = dac.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }
}
