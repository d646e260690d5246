/*
 * Builds or parses a request that writes a 32-bit counter value for a 16-bit parameter number.
 * Encoding appends the parameter and then the value to a creator seeded with the message type,
 * then finalises with CreateMessage. Decoding reads the same two fields back, in the same order,
 * from received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetEeCounterMessage : Message
    {
        public SetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter, uint value) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetEeCounterRequest);

            // The parameter goes first because the parsing constructor reads the word before the
            // double word, so swapping these lines breaks round-tripping.
            creator.AddWord(parameter);
            this.Parameter = parameter;
            creator.AddDoubleWord(value);
            this.Value = value;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public SetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.Parameter = consumer.GetWord();
            this.Value = consumer.GetDoubleWord();
        }

        public ushort Parameter { get; private set; }

        public uint Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Parameter: {this.Parameter}, Value: {this.Value}";
        }

    }
}
