/*
 * Builds or parses a scale capacity request whose payload is one 16-bit word. Decoding reads that
 * word into CapacityKg. Encoding sets CapacityKg first, appends it to a creator seeded with
 * ScaleCapacityRequest, and finalises the telegram.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetScaleCapacityMessage : Message
    {
        public SetScaleCapacityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            // A non-List<byte> argument leaves DataBytes null for the consumer.
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.CapacityKg = consumer.GetWord();
        }

        /// <summary>
        /// The ushort type limits the capacity to 0 through 65535, with no further check.
        /// </summary>
        public SetScaleCapacityMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort capacityKg) : base(destinationAddress, sourceAddress)
        {
            this.CapacityKg = capacityKg;
            var creator = new DataArrayCreator(MessageType.ScaleCapacityRequest);
            creator.AddWord(this.CapacityKg);

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public ushort CapacityKg { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Capacity: {this.CapacityKg}";
        }

    }
}
