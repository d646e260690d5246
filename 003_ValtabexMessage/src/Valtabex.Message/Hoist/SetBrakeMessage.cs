using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetBrakeMessage : Message
    {
        public SetBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.SetBrakeMessage);
            // Value is a raw byte with no range check, so any value from 0 to 255 is written.
            dac.AddByte(value);
            Value = value;
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SetBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(dataBytes);
            Value = dac.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }
}
