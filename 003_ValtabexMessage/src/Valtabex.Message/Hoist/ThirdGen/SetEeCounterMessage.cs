/*
 * Builds and parses the request that writes a 32-bit value under a 16-bit parameter, plus an empty
 * reply. The sender appends the word parameter and then the double-word value after the type code,
 * and calls CreateMessage. The parser reads GetWord and then GetDoubleWord in the same order.
 * Defaults are three attempts of 1000 ms, with SetEeCounterResponse as the reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetEeCounterMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter, uint value) : this(destinationAddress, parameter, value)
        {
            // Assigned only after the chained constructor's CreateMessage call.
            SourceAddress = sourceAddress;
        }

        public SetEeCounterMessage(DestinationAddress destinationAddress, ushort parameter, uint value) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_EE_COUNTER);
            // The word goes first, then the double word. For example, parameter 7 with value
            // 100000 is sent as word 7 followed by double word 100000, and the parser must take
            // them in that order.
            dataArrayCreator.AddWord(parameter);
            Parameter = parameter;
            // The value is a uint, so it spans 0 to 4294967295, far wider than the ushort value
            // carried by SetEeParameterMessage.
            dataArrayCreator.AddDoubleWord(value);
            Value = value;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            // The reads mirror the build order. DataBytes comes from an as cast, so it is null
            // when the input is not a List<byte>.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Parameter = dataArrayConsumer.GetWord();
            Value = dataArrayConsumer.GetDoubleWord();
        }

        public ushort Parameter { get; private set; }

        public uint Value { get; private set; }

        public override string ToString() => $"{base.ToString()}, Parameter: {Parameter}, Value: {Value}";

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetEeCounterResponse);
    }

    public class SetEeCounterResponse : Message
    {
        /// <summary>
        /// The reply echoes neither parameter nor value, so its payload is the type code alone.
        /// </summary>
        public SetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_EE_COUNTER);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <summary>
        /// Wraps the received bytes only; nothing is decoded and CreateMessage is not called.
        /// </summary>
        public SetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
