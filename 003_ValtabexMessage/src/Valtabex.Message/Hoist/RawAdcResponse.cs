/*
 * Represents the Response for a RawAdc telegram, carrying two signed 32-bit readings, Adc1 and
 * Adc2. The build constructor appends them as signed double words, Adc1 first, and calls
 * CreateMessage after DataBytes and TelegramType are set. The parse constructor reads them back in
 * the same order.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class RawAdcResponse : Message
    {
        public RawAdcResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, int adc1, int adc2) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.RawAdc);
            // The signed double-word form matches the int properties and GetSignedDoubleWord on
            // the parse side; swapping the append order would swap the two readings when they are
            // parsed.
            dac.AddSignedDoubleWord(adc1);
            this.Adc1 = adc1;
            dac.AddSignedDoubleWord(adc2);
            this.Adc2 = adc2;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public RawAdcResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.Adc1 = dac.GetSignedDoubleWord();
            this.Adc2 = dac.GetSignedDoubleWord();
        }
        public int Adc1 { get; private set; }
        public int Adc2 { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, Adc1: {this.Adc1}, Adc2: {this.Adc2}";
        }
    }
}
