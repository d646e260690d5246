/*
 * Represents the Response for a Pwm telegram, carrying two signed 32-bit values, PwmA and PwmB.
 * The build constructor appends both as signed double words, A first and then B, and calls
 * CreateMessage. The parse constructor reads them back in the same order with GetSignedDoubleWord.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PwmResponse : Message
    {
        public PwmResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, int pwmA, int pwmB) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Pwm);
            // The signed double-word form is used on both sides because the properties are int and
            // can hold negative values; the order must stay A then B to match the reads below.
            dac.AddSignedDoubleWord(pwmA);
            this.PwmA = pwmA;
            dac.AddSignedDoubleWord(pwmB);
            this.PwmB = pwmB;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public PwmResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.PwmA = dac.GetSignedDoubleWord();
            this.PwmB = dac.GetSignedDoubleWord();
        }
        public int PwmA { get; private set; }
        public int PwmB { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, PwmA: {this.PwmA}, PwmB: {this.PwmB}";
        }
    }
}
