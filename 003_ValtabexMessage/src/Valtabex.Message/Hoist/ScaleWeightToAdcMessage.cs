using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ScaleWeightToAdcMessage : Message
    {
        public ScaleWeightToAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            // The value is read as signed so negative weights survive the round trip, which
            // matches AddSignedDoubleWord in the other constructor.
            WeightG = dac.GetSignedDoubleWord();
        }

        public ScaleWeightToAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, int weightG)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.ScaleWeightToAdcMessage);
            WeightG = weightG;
            dac.AddSignedDoubleWord(WeightG);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public int WeightG { get; private set; }

        public override string ToString()
        {
            // The weight is appended after a single space, with no label.
            return $"{base.ToString()} {WeightG}";
        }
    }
}
