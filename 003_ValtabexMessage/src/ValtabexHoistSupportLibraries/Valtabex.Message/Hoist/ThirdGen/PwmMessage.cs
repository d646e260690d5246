/*
 * Builds and parses a MESS_PWM request carrying two signed 32-bit values, PwmA then PwmB. It
 * declares defaults of three attempts and 1000 ms, with PwmResponse as the expected reply type.
 * The building constructor writes both values with AddSignedDoubleWord and calls CreateMessage.
 * The parsing constructor reads them back with GetSignedDoubleWord in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PwmMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PwmResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PwmMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, int pwmA, int pwmB) :
            this(destinationAddress, pwmA, pwmB)
        {
            // Set once the chained constructor has run CreateMessage.
            SourceAddress = sourceAddress;
        }

        public PwmMessage(DestinationAddress destinationAddress, int pwmA, int pwmB) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_PWM);

            // Signed double words keep the sign of the int arguments, so a value such as -100 is
            // written and read back as -100 by the matching GetSignedDoubleWord.
            dataArrayCreator.AddSignedDoubleWord(pwmA);
            PwmA = pwmA;

            dataArrayCreator.AddSignedDoubleWord(pwmB);
            PwmB = pwmB;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PwmMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            // PwmA is read before PwmB, matching the write order above.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            PwmA = dataArrayConsumer.GetSignedDoubleWord();
            PwmB = dataArrayConsumer.GetSignedDoubleWord();
        }

        public int PwmA { get; private set; }
        public int PwmB { get; private set; }

        public override string ToString() => $"{base.ToString()}, PwmA: {PwmA}, PwmB: {PwmB}";
    }
}
