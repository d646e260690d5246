/*
 * Builds or parses a set-position request holding one 16-bit position. Encoding appends the word
 * to a creator seeded with SetPositionRequest and finalises with CreateMessage. Decoding reads
 * that word from the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetPositionMessage : Message
    {
        public SetPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort position) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetPositionRequest);

            // The ushort type limits the position to 0 through 65535, and no other range check is
            // made.
            creator.AddWord(position);
            this.Position = position;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }


        public SetPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            // Callers must supply a List<byte>, or DataBytes is null when the consumer reads it.
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.Position = consumer.GetWord();
        }

        public ushort Position { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Position: {this.Position}";
        }

    }
}
