/*
 * Represents a Normal Power telegram that carries one power byte. The build constructor appends
 * that byte to a DataArrayCreator started with the Power type, stores it, and calls CreateMessage
 * after DataBytes and TelegramType are set. The parse constructor reads the byte back through a
 * DataArrayConsumer.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PowerMessage : Message
    {
        public PowerMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, byte power) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Power);
            // The power byte is the only field, so the parse constructor's first GetByte returns
            // it.
            dac.AddByte(power);
            this.Power = power;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Normal;
            this.CreateMessage();
        }
        public PowerMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.Power = dac.GetByte();
        }
        public byte Power { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, Power: {this.Power}";
        }
    }
}
