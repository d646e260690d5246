/*
 * Builds or parses a response telegram carrying one signed 16-bit position. The first constructor
 * encodes the value into the payload and calls CreateMessage, while the second only decodes an
 * already received payload without calling it.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PositionResponse : Message
    {
        public PositionResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, short position) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Position);
            // The cast keeps the bit pattern, so a position of -1 is written as the word 0xFFFF.
            dac.AddWord((ushort)position);
            this.Position = position;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public PositionResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            // Casting the word back to short restores the sign, so 0xFFFF reads back as -1.
            this.Position = (short)dac.GetWord();
        }
        public short Position { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, Position: {this.Position}";
        }
    }
}
