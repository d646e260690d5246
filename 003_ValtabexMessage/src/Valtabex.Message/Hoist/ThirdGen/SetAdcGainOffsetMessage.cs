/*
 * Builds and parses the request that sets a gain and offset pair, and the reply that goes with it.
 * The sending constructor writes the message type code, then the float gain, then the 32-bit
 * offset, and calls CreateMessage last. The parsing constructor reads gain and offset back from
 * received bytes in that same order. DefaultResponse pairs the request with
 * SetAdcGainOffsetResponse, whose payload is only the type code.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetAdcGainOffsetMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetAdcGainOffsetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gain, uint offset) : this(destinationAddress, gain, offset)
        {
            // This runs after the chained constructor has already called CreateMessage, so
            // SourceAddress is assigned only once the message is built.
            SourceAddress = sourceAddress;
        }

        public SetAdcGainOffsetMessage(DestinationAddress destinationAddress, float gain, uint offset) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_ADC_GAIN_OFFSET);
            // Field order is wire order: the parsing constructor calls GetFloat before
            // GetDoubleWord, so swapping these two adds would misread both values.
            dataArrayCreator.AddFloat(gain);
            Gain = gain;
            dataArrayCreator.AddDoubleWord(offset);
            Offset = offset;

            // DataBytes and TelegramType must both be in place before CreateMessage, which is why
            // it is the final step.
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetAdcGainOffsetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // The as cast gives null for any sequence that is not a List<byte>, such as a byte
            // array, and that null is what the consumer then receives.
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Gain = dataArrayConsumer.GetFloat();
            Offset = dataArrayConsumer.GetDoubleWord();
        }

        public float Gain { get; private set; }

        public uint Offset { get; private set; }

        public override string ToString() => $"{base.ToString()}, Gain: {Gain}, Offset: {Offset}";

        /// <summary>
        /// These override RequestMessage defaults for this request: three attempts, 1000 ms, and
        /// SetAdcGainOffsetResponse as the reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetAdcGainOffsetResponse);
    }

    public class SetAdcGainOffsetResponse : Message
    {
        /// <summary>
        /// The outgoing reply echoes no gain or offset, so its payload is the type code alone.
        /// </summary>
        public SetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_ADC_GAIN_OFFSET);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Wraps received reply bytes without decoding any field and without calling CreateMessage.
        /// </summary>
        public SetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
