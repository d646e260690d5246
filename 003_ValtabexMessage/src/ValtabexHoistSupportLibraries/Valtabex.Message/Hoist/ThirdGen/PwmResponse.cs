/*
 * Carries the Response-type reply to MESS_PWM with the same layout as the request: two signed
 * double words, PwmA then PwmB. The building constructor writes them and calls CreateMessage. The
 * parsing constructor reads them back in the same order.
 */
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PwmResponse : Message
    {
        public PwmResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int pwmA, int pwmB) :
            base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_PWM);

            // Layout must stay identical to PwmMessage, since both use MESS_PWM with the same two
            // signed fields.
            dataArrayCreator.AddSignedDoubleWord(pwmA);
            PwmA = pwmA;

            dataArrayCreator.AddSignedDoubleWord(pwmB);
            PwmB = pwmB;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public PwmResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            // Reads consume fields sequentially, so PwmA must be read before PwmB.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            PwmA = dataArrayConsumer.GetSignedDoubleWord();
            PwmB = dataArrayConsumer.GetSignedDoubleWord();
        }

        public int PwmA { get; private set; }
        public int PwmB { get; private set; }

        public override string ToString() => $"{base.ToString()}, PwmA: {PwmA}, PwmB: {PwmB}";
    }
}
