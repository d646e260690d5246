/*
 * Carries a response that pairs a WeightG value with an AdcCounts value, both held as int. One
 * constructor decodes them from received data bytes. The other encodes them after the message type
 * and assembles the telegram. ToString appends both numbers after the base text.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class ScaleWeightToAdcResponse : Message
    {
        public ScaleWeightToAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            
            // The consumer is told this is a response so it can read the payload in that layout.
            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads happen in the order the building constructor writes, WeightG then AdcCounts;
            // for weightG 500 and adcCounts 1200 the two signed double words come back as 500 and
            // 1200, but swapping either side would exchange them.
            WeightG = data.GetSignedDoubleWord();
            AdcCounts = data.GetSignedDoubleWord();
        }

        public ScaleWeightToAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int weightG, int adcCounts)
            : base(destinationAddress, sourceAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_SCALE_WEIGHT_TO_ADC);
            WeightG = weightG;
            dataArray.AddSignedDoubleWord(WeightG);
            AdcCounts = adcCounts;
            dataArray.AddSignedDoubleWord(AdcCounts);

            DataBytes = dataArray.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public int WeightG { get; private set; }
        public int AdcCounts { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", base.ToString(), WeightG, AdcCounts);
        }
    }
}
