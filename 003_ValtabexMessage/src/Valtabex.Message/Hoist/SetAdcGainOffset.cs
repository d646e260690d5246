using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetAdcGainOffset : Message
    {
        public SetAdcGainOffset(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gain, uint offset)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.SetAdcGainOffsetMessage);
            dac.AddFloat(gain);
            Gain = gain;
            dac.AddDoubleWord(offset);
            Offset = offset;
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SetAdcGainOffset(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            // Reading the offset before the gain would misread both fields.
            Gain = dac.GetFloat();
            Offset = dac.GetDoubleWord();
        }

        public float Gain { get; private set; }

        public uint Offset { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Gain: {Gain}, Offset: {Offset}";
        }
    }
}
