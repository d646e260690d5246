/*
 * Carries a response pairing a signed weight with a signed ADC count. Parsing reads both as signed
 * double words, weight first. Building writes them in the same order under the
 * ScaleWeightToAdcMessage type, marks the telegram as a response and then calls CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ScaleWeightToAdcResponse : Message
    {
        public ScaleWeightToAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            // Signed reads keep negative values, and the order here must match the building
            // constructor.
            WeightG = dac.GetSignedDoubleWord();
            AdcCounts = dac.GetSignedDoubleWord();
        }

        public ScaleWeightToAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int weightG, int adcCounts)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.ScaleWeightToAdcMessage);
            WeightG = weightG;
            // A signed write, so negative weights and counts are accepted as int rather than
            // forced into uint.
            dac.AddSignedDoubleWord(WeightG);
            AdcCounts = adcCounts;
            dac.AddSignedDoubleWord(AdcCounts);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public int WeightG { get; private set; }

        public int AdcCounts { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {WeightG} {AdcCounts}";
        }
    }
}
