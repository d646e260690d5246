/*
 * Carries two signed 32-bit ADC readings in reply to a raw ADC request. The building constructor
 * appends Adc1 and then Adc2 after the message type and finalizes the telegram. The parsing
 * constructor reads them back in the same order, so the two constructors must keep matching field
 * order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class RawAdcResponse : Message
    {
        public RawAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int adc1, int adc2)
            : base(destinationAddress, sourceAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_RAW_ADC);
            // Order matters: with adc1 = 100 and adc2 = -5, the value 100 is written first and -5
            // second, and parsing assigns them back in that order.
            dataArray.AddSignedDoubleWord(adc1);
            Adc1 = adc1;
            dataArray.AddSignedDoubleWord(adc2);
            Adc2 = adc2;
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public RawAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // The consumer reads sequentially from the start of the response data; swapping these
            // two reads would swap Adc1 and Adc2.
            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Adc1 = data.GetSignedDoubleWord();
            Adc2 = data.GetSignedDoubleWord();
        }

        public int Adc1 { get; private set; }

        public int Adc2 { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, Adc1: {1}, Adc2: {2}", base.ToString(), Adc1, Adc2);
        }
    }
}
