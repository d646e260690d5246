/*
 * Carries the request and response for SC_MESSAGE_SET_STORED_OVERLOAD_LIFTS, each with exactly two
 * uint values. Building from values validates the count, writes each value with
 * DataArrayCreator.AddDoubleWord, stores the array, copies DataBytes from the creator and then
 * calls CreateMessage. Building from received bytes reads two values through DataArrayConsumer.
 * The request alone overrides DefaultAttempts, DefaultTimeMs and DefaultResponse, the last naming
 * the response class in this file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredOverloadLiftsMessage : RequestMessage
    {
        private const int OverloadLiftsMaxLength = 2;

        public SetStoredOverloadLiftsMessage(DestinationAddress destinationAddress,
            uint[] OverloadLifts) : base(destinationAddress)
        {
            // The creator on the next line takes TelegramType, so this must be set first.
            TelegramType = TelegramType.ScRequest;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_OVERLOAD_LIFTS, TelegramType);
            // Anything but two elements throws before values are added. For example, {4, 4, 4}
            // reports length 3 against the expected 2, and a null array throws
            // NullReferenceException at Length.
            if (OverloadLifts.Length != OverloadLiftsMaxLength)
                throw new ArgumentException("OverloadLifts has length of " + OverloadLifts.Length +
                                            ", the expected length is " + OverloadLiftsMaxLength);
            // Appends the values in array order.
            foreach (var i in OverloadLifts) arrayCreator.AddDoubleWord(i);
            this.OverloadLifts = OverloadLifts;
            DataBytes = arrayCreator.DataBytes;
            // Final step, reached only when the length check has passed and DataBytes has been
            // assigned.
            CreateMessage();
        }

        public SetStoredOverloadLiftsMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The as cast gives null for a sequence that is not a List<byte>, and that null
            // reaches the consumer.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Pulls exactly two values, the count enforced by the building constructor.
            OverloadLifts = arrayConsumer.GetDoubleWordArray(OverloadLiftsMaxLength).ToArray();
        }

        [Description("2")] public uint[] OverloadLifts { get; }

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns the type of the response declared below, which shares this message type and
        /// count.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredOverloadLiftsResponse);

        public override string ToString()
        {
            // For {2, 8}, this appends ", OverloadLifts: 2, 8" to the base text.
            return base.ToString() + $", OverloadLifts: {string.Join(", ", OverloadLifts)}";
        }
    }

    /// <summary>
    /// Same shape as the request, but typed ScResponse and built with both addresses.
    /// </summary>
    public class SetStoredOverloadLiftsResponse : Message
    {
        private const int OverloadLiftsMaxLength = 2;

        public SetStoredOverloadLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] OverloadLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_OVERLOAD_LIFTS, TelegramType);
            // Enforces the same two-element rule as the request.
            if (OverloadLifts.Length != OverloadLiftsMaxLength)
                throw new ArgumentException("OverloadLifts has length of " + OverloadLifts.Length +
                                            ", the expected length is " + OverloadLiftsMaxLength);
            foreach (var i in OverloadLifts) arrayCreator.AddDoubleWord(i);
            this.OverloadLifts = OverloadLifts;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredOverloadLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // Only a List<byte> survives as; any other sequence leaves DataBytes null.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Decodes the two values in the order AddDoubleWord wrote them.
            OverloadLifts = arrayConsumer.GetDoubleWordArray(OverloadLiftsMaxLength).ToArray();
        }

        [Description("2")] public uint[] OverloadLifts { get; }

        public override string ToString()
        {
            return base.ToString() + $", OverloadLifts: {string.Join(", ", OverloadLifts)}";
        }
    }
}
