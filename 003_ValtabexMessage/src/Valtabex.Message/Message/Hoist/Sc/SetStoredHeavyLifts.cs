/*
 * Encodes and decodes the SC_MESSAGE_SET_STORED_HEAVY_LIFTS request and response, each holding
 * exactly two uint values. The building constructors reject any other count, then write the values
 * through DataArrayCreator.AddDoubleWord, store the array, take DataBytes and call CreateMessage.
 * The parsing constructors read two values back through DataArrayConsumer.GetDoubleWordArray. Only
 * the request declares DefaultAttempts, DefaultTimeMs and DefaultResponse, and that response type
 * is the class defined after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredHeavyLiftsMessage : RequestMessage
    {
        private const int HeavyLiftsMaxLength = 2;

        public SetStoredHeavyLiftsMessage(DestinationAddress destinationAddress,
            uint[] HeavyLifts) : base(destinationAddress)
        {
            // Must precede the creator, which is constructed with this TelegramType.
            TelegramType = TelegramType.ScRequest;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_HEAVY_LIFTS, TelegramType);
            // A length of 2 is the only accepted size. For example, {100} throws ArgumentException
            // reporting length 1 against expected 2, and nothing is stored.
            if (HeavyLifts.Length != HeavyLiftsMaxLength)
                throw new ArgumentException("HeavyLifts has length of " + HeavyLifts.Length +
                                            ", the expected length is " + HeavyLiftsMaxLength);
            // The values are appended in order, so HeavyLifts[0] comes first in the data bytes.
            foreach (var i in HeavyLifts) arrayCreator.AddDoubleWord(i);
            this.HeavyLifts = HeavyLifts;
            DataBytes = arrayCreator.DataBytes;
            // Called last, after the array and DataBytes are both in place.
            CreateMessage();
        }

        public SetStoredHeavyLiftsMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The as cast yields null for a non-List<byte> sequence, which is then passed straight
            // to the consumer.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly two values; ToArray gives the property its own array.
            HeavyLifts = arrayConsumer.GetDoubleWordArray(HeavyLiftsMaxLength).ToArray();
        }

        [Description("2")] public uint[] HeavyLifts { get; }

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns the response class below, which uses the same message type and element count.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredHeavyLiftsResponse);

        public override string ToString()
        {
            // For {7, 9}, this appends ", HeavyLifts: 7, 9" to the base string.
            return base.ToString() + $", HeavyLifts: {string.Join(", ", HeavyLifts)}";
        }
    }

    /// <summary>
    /// Mirrors the request with ScResponse and both addresses, and has no retry or timeout
    /// overrides.
    /// </summary>
    public class SetStoredHeavyLiftsResponse : Message
    {
        private const int HeavyLiftsMaxLength = 2;

        public SetStoredHeavyLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] HeavyLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_HEAVY_LIFTS, TelegramType);
            // The same exact-count rule as the request, checked before any value is added.
            if (HeavyLifts.Length != HeavyLiftsMaxLength)
                throw new ArgumentException("HeavyLifts has length of " + HeavyLifts.Length +
                                            ", the expected length is " + HeavyLiftsMaxLength);
            foreach (var i in HeavyLifts) arrayCreator.AddDoubleWord(i);
            this.HeavyLifts = HeavyLifts;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredHeavyLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // A List<byte> is needed here; any other IEnumerable<byte> becomes null through as.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Decodes two values in the order they were encoded by the building constructor.
            HeavyLifts = arrayConsumer.GetDoubleWordArray(HeavyLiftsMaxLength).ToArray();
        }

        [Description("2")] public uint[] HeavyLifts { get; }

        public override string ToString()
        {
            return base.ToString() + $", HeavyLifts: {string.Join(", ", HeavyLifts)}";
        }
    }
}
