/*
 * Builds and parses the request that pairs a 16-bit parameter with a 16-bit value, and its empty
 * reply. The sender appends two words after the type code, parameter first, then calls
 * CreateMessage. The parser reads two words back in that same order. Defaults are three attempts
 * of 1000 ms, with SetEeParameterResponse expected.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetEeParameterMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter, ushort value) : this(destinationAddress, parameter, value)
        {
            // Set after CreateMessage has already run in the chained constructor.
            SourceAddress = sourceAddress;
        }

        public SetEeParameterMessage(DestinationAddress destinationAddress, ushort parameter, ushort value) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_EE_PARAMETER);
            // Both fields are words, so the order is the only thing telling them apart. For
            // example, parameter 12 with value 65535 must not be swapped, because the parser
            // assigns the first word to Parameter.
            dataArrayCreator.AddWord(parameter);
            Parameter = parameter;
            // Both values are ushort and limited to 0 to 65535; larger counters go through
            // SetEeCounterMessage's uint instead.
            dataArrayCreator.AddWord(value);
            Value = value;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            // The first GetWord fills Parameter and the second fills Value, matching the build
            // order. DataBytes is null when the input is not a List<byte>.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Parameter = dataArrayConsumer.GetWord();
            Value = dataArrayConsumer.GetWord();
        }

        public ushort Parameter { get; private set; }

        public ushort Value { get; private set; }

        public override string ToString() => $"{base.ToString()}, Parameter: {Parameter}, Value: {Value}";

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetEeParameterResponse);
    }

    public class SetEeParameterResponse : Message
    {
        /// <summary>
        /// The reply payload is only the type code; no parameter or value is echoed.
        /// </summary>
        public SetEeParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_EE_PARAMETER);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <summary>
        /// Stores the received bytes without decoding or calling CreateMessage.
        /// </summary>
        public SetEeParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
