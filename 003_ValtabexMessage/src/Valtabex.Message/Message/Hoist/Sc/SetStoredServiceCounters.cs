/*
 * Supports the request and response for SC_MESSAGE_SET_STORED_SERVICE_COUNTERS, each holding
 * exactly four uint counters, unlike the two-value SetStored messages. The value constructors
 * reject any other count, then write the counters with DataArrayCreator.AddDoubleWord, store the
 * array, take DataBytes and call CreateMessage. The byte constructors read four values back
 * through DataArrayConsumer and do not call CreateMessage. The request adds overrides for
 * attempts, time and the response type it expects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredServiceCountersMessage : RequestMessage
    {
        /// <summary>
        /// Four here, in contrast to the two used by the other SetStored counter messages; the
        /// Description attribute below repeats the same number.
        /// </summary>
        private const int ServiceCountersMaxLength = 4;

        public SetStoredServiceCountersMessage(DestinationAddress destinationAddress,
            uint[] ServiceCounters) : base(destinationAddress)
        {
            // Set before the creator because DataArrayCreator is constructed with this
            // TelegramType.
            TelegramType = TelegramType.ScRequest;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_SERVICE_COUNTERS, TelegramType);
            // Exactly four counters are required. {1, 2, 3} throws ArgumentException reporting
            // length 3 against expected 4, and {1, 2, 3, 4} passes.
            if (ServiceCounters.Length != ServiceCountersMaxLength)
                throw new ArgumentException("ServiceCounters has length of " + ServiceCounters.Length +
                                            ", the expected length is " + ServiceCountersMaxLength);
            // Four AddDoubleWord calls, from index 0 to index 3.
            foreach (var i in ServiceCounters) arrayCreator.AddDoubleWord(i);
            // Stored by reference; DataBytes, built from the values already added, does not follow
            // later edits to the caller's array.
            this.ServiceCounters = ServiceCounters;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredServiceCountersMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The as cast yields null unless a List<byte> is passed.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads four values, matching the count checked when building, so a round trip keeps
            // all four in order.
            ServiceCounters = arrayConsumer.GetDoubleWordArray(ServiceCountersMaxLength).ToArray();
        }

        [Description("4")] public uint[] ServiceCounters { get; }

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns the four-counter response class declared below.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredServiceCountersResponse);

        public override string ToString()
        {
            // For {1, 2, 3, 4}, this appends ", ServiceCounters: 1, 2, 3, 4" to the base text.
            return base.ToString() + $", ServiceCounters: {string.Join(", ", ServiceCounters)}";
        }
    }

    /// <summary>
    /// Response side, typed ScResponse, built with both addresses, and with no attempt, time or
    /// response-type overrides.
    /// </summary>
    public class SetStoredServiceCountersResponse : Message
    {
        private const int ServiceCountersMaxLength = 4;

        public SetStoredServiceCountersResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] ServiceCounters) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_SERVICE_COUNTERS, TelegramType);
            // The same four-element rule as the request, checked before any counter is added.
            if (ServiceCounters.Length != ServiceCountersMaxLength)
                throw new ArgumentException("ServiceCounters has length of " + ServiceCounters.Length +
                                            ", the expected length is " + ServiceCountersMaxLength);
            foreach (var i in ServiceCounters) arrayCreator.AddDoubleWord(i);
            this.ServiceCounters = ServiceCounters;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredServiceCountersResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // Any sequence other than a List<byte> leaves DataBytes null here.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Decodes four counters in the order they were written.
            ServiceCounters = arrayConsumer.GetDoubleWordArray(ServiceCountersMaxLength).ToArray();
        }

        [Description("4")] public uint[] ServiceCounters { get; }

        public override string ToString()
        {
            // Joins all four counters with ", " after the base text.
            return base.ToString() + $", ServiceCounters: {string.Join(", ", ServiceCounters)}";
        }
    }
}
