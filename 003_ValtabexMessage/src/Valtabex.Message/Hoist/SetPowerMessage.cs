/*
 * Builds or parses a set-power request carrying a single power byte. Encoding appends the byte to
 * a creator seeded with SetPowerRequest and finalises the telegram. Decoding reads one byte from
 * the received list.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetPowerMessage : Message
    {
        public SetPowerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte power) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetPowerRequest);

            // Any byte from 0 to 255 is written unchecked, and Power mirrors it for ToString.
            creator.AddByte(power);
            this.Power = power;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public SetPowerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            // This must be a List<byte>, or DataBytes becomes null before the consumer uses it.
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.Power = consumer.GetByte();
        }

        public byte Power { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Power: {this.Power}";
        }
    }
}
