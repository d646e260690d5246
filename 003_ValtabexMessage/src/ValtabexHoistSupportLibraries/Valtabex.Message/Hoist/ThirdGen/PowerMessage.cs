/*
 * Builds and parses a MESS_POWER request carrying a single power byte, answered by PowerResponse,
 * with defaults of three attempts and 1000 ms. The building constructor writes the byte and calls
 * CreateMessage. The parsing constructor reads one byte back as Power.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PowerMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PowerResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PowerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte power) : 
            this(destinationAddress, power)
        {
            // Runs after the chained constructor has built the message.
            SourceAddress = sourceAddress;
        }

        public PowerMessage(DestinationAddress destinationAddress, byte power) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POWER);

            // Power is the only field in this request.
            dataArrayCreator.AddByte(power);
            Power = power;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PowerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            // One GetByte call maps the first field byte to Power; extra bytes are not read.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Power = dataArrayConsumer.GetByte();
        }

        public byte Power { get; private set; }

        public override string ToString() => $"{base.ToString()}, Power: {Power}";
    }
}
