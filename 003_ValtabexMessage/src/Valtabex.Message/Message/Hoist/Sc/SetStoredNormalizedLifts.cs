/*
 * Pairs a request and a response for SC_MESSAGE_SET_STORED_NORMALIZED_LIFTS, each moving exactly
 * two uint values. On construction from values, the array length is verified, every element goes
 * through DataArrayCreator.AddDoubleWord, the array is kept, DataBytes is taken from the creator
 * and CreateMessage finishes the message. On construction from bytes, a DataArrayConsumer over the
 * received list reads two values and CreateMessage is not called. The request type adds three
 * overrides, including the response type it maps to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredNormalizedLiftsMessage : RequestMessage
    {
        private const int NormalizedLiftsMaxLength = 2;

        public SetStoredNormalizedLiftsMessage(DestinationAddress destinationAddress,
            uint[] NormalizedLifts) : base(destinationAddress)
        {
            // Assigned before the creator because DataArrayCreator is given this TelegramType
            // alongside the message type.
            TelegramType = TelegramType.ScRequest;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_NORMALIZED_LIFTS, TelegramType);
            // The constant works as an exact length, not a cap. {1, 2} passes, while {1, 2, 3, 4}
            // throws ArgumentException with length 4 and expected 2.
            if (NormalizedLifts.Length != NormalizedLiftsMaxLength)
                throw new ArgumentException("NormalizedLifts has length of " + NormalizedLifts.Length +
                                            ", the expected length is " + NormalizedLiftsMaxLength);
            // One AddDoubleWord call per element, in index order.
            foreach (var i in NormalizedLifts) arrayCreator.AddDoubleWord(i);
            // The property shares the caller's array, so caller edits after construction change
            // ToString output but not DataBytes.
            this.NormalizedLifts = NormalizedLifts;
            DataBytes = arrayCreator.DataBytes;
            // CreateMessage needs to come after DataBytes is set; it is the final step of
            // building.
            CreateMessage();
        }

        public SetStoredNormalizedLiftsMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // Passing anything other than a List<byte> leaves DataBytes null, because as does not
            // convert other sequence types.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The count of two matches the building constructor, so a round trip returns the same
            // two values in the same order.
            NormalizedLifts = arrayConsumer.GetDoubleWordArray(NormalizedLiftsMaxLength).ToArray();
        }

        [Description("2")] public uint[] NormalizedLifts { get; }

        /// <summary>
        /// Fixed at 3, the same as DefaultAttempts in the other SetStored requests.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Maps this request to SetStoredNormalizedLiftsResponse, declared below.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredNormalizedLiftsResponse);

        public override string ToString()
        {
            // For {0, 12}, this produces the base text plus ", NormalizedLifts: 0, 12".
            return base.ToString() + $", NormalizedLifts: {string.Join(", ", NormalizedLifts)}";
        }
    }

    /// <summary>
    /// Response counterpart: typed ScResponse, built with both addresses, and without the
    /// request-only overrides.
    /// </summary>
    public class SetStoredNormalizedLiftsResponse : Message
    {
        private const int NormalizedLiftsMaxLength = 2;

        public SetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] NormalizedLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_NORMALIZED_LIFTS, TelegramType);
            // The length check here matches the request, so both sides carry exactly two values.
            if (NormalizedLifts.Length != NormalizedLiftsMaxLength)
                throw new ArgumentException("NormalizedLifts has length of " + NormalizedLifts.Length +
                                            ", the expected length is " + NormalizedLiftsMaxLength);
            foreach (var i in NormalizedLifts) arrayCreator.AddDoubleWord(i);
            this.NormalizedLifts = NormalizedLifts;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // DataBytes becomes null when the input is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads back two values for the response, in wire order.
            NormalizedLifts = arrayConsumer.GetDoubleWordArray(NormalizedLiftsMaxLength).ToArray();
        }

        [Description("2")] public uint[] NormalizedLifts { get; }

        public override string ToString()
        {
            return base.ToString() + $", NormalizedLifts: {string.Join(", ", NormalizedLifts)}";
        }
    }
}
