/*
 * Builds and parses the request that carries one power byte, and its empty reply. The sender
 * appends the byte after the type code and calls CreateMessage. The parser reads it back with
 * GetByte. Defaults are three attempts of 1000 ms, with SetPowerResponse as the reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetPowerMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetPowerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte power) : this(destinationAddress, power)
        {
            // Assigned after the chained constructor has already called CreateMessage.
            SourceAddress = sourceAddress;
        }

        public SetPowerMessage(DestinationAddress destinationAddress, byte power) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_POWER);
            // The byte is written as given, so any value from 0 to 255 goes out unchecked.
            dataArrayCreator.AddByte(power);
            Power = power;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetPowerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            // One GetByte read mirrors the single AddByte. DataBytes is null when the input is not
            // a List<byte>.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Power = dataArrayConsumer.GetByte();
        }

        public byte Power { get; private set; }

        public override string ToString() => $"{base.ToString()}, Power: {Power}";

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetPowerResponse);
    }

    public class SetPowerResponse : Message
    {
        public SetPowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            // The reply carries only the type code, not the power value.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_POWER);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <summary>
        /// Wraps the received bytes without decoding them or calling CreateMessage.
        /// </summary>
        public SetPowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
