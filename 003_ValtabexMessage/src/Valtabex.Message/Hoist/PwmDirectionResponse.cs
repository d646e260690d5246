/*
 * Builds or parses a response telegram whose payload is a single direction byte. The first
 * constructor writes the byte, sets the response type and calls CreateMessage last, while the
 * second reads the byte back from received data without calling CreateMessage.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PwmDirectionResponse : Message
    {
        public PwmDirectionResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, byte direction) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.PwmDirection);
            dac.AddByte(direction);
            this.Direction = direction;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public PwmDirectionResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            // This constructor reads only the first payload byte as the direction.
            this.Direction = dac.GetByte();
        }
        public byte Direction { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, Direction: {this.Direction}";
        }
    }
}
