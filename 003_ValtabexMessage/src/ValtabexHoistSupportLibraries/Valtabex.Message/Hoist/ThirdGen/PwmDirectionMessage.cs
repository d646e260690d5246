/*
 * Builds and parses a MESS_PWM_DIRECTION request. The building constructor writes a direction byte
 * followed by a power byte and calls CreateMessage. It declares defaults of three attempts and
 * 1000 ms, with PwmDirectionResponse as the expected reply type. The parsing constructor reads
 * back the first byte as Direction.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PwmDirectionMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PwmDirectionResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PwmDirectionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte direction,
            byte power) : this(destinationAddress, direction, power)
        {
            // Applied after the chained constructor has already built the message.
            SourceAddress = sourceAddress;
        }

        public PwmDirectionMessage(DestinationAddress destinationAddress, byte direction, byte power) : base(
            destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_PWM_DIRECTION);

            // Direction is written first, so it is the byte the parsing constructor reads with its
            // single GetByte.
            dataArrayCreator.AddByte(direction);
            Direction = direction;

            // Power follows direction as the second payload byte.
            dataArrayCreator.AddByte(power);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PwmDirectionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            // Reading stops after one byte, so only Direction is populated from received data.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Direction = dataArrayConsumer.GetByte();
        }

        public byte Direction { get; private set; }

        public override string ToString() => $"{base.ToString()}, Direction: {Direction}";
    }
}
