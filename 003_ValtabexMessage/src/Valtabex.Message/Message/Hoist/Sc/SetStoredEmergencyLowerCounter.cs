/*
 * Defines a request and its matching response, both carrying exactly two uint counters under
 * SC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER; the request is typed ScRequest and the response
 * ScResponse. Each class has a building constructor and a parsing constructor. The building
 * constructor validates the array, appends every value with AddDoubleWord, stores the array and
 * calls CreateMessage. The parsing constructor wraps received bytes in a DataArrayConsumer and
 * reads two values back. The request also overrides DefaultAttempts, DefaultTimeMs and
 * DefaultResponse, the last returning the response class declared below it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredEmergencyLowerCounterMessage : RequestMessage
    {
        private const int EmergencyLowerCounterMaxLength = 2;

        public SetStoredEmergencyLowerCounterMessage(DestinationAddress destinationAddress,
            uint[] EmergencyLowerCounter) : base(destinationAddress)
        {
            // This assignment comes first because the creator on the next line takes TelegramType
            // as an argument; if the two were swapped, the creator would get the value from before
            // this assignment.
            TelegramType = TelegramType.ScRequest;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER, TelegramType);
            // The check runs after the creator exists but before anything is added or stored. For
            // example, {5, 6, 7} throws ArgumentException reporting length 3 against the expected
            // 2.
            if (EmergencyLowerCounter.Length != EmergencyLowerCounterMaxLength)
                throw new ArgumentException("EmergencyLowerCounter has length of " + EmergencyLowerCounter.Length +
                                            ", the expected length is " + EmergencyLowerCounterMaxLength);
            // Element 0 is written before element 1. uint keeps every value in 0 to 4294967295, so
            // no negative counter can reach AddDoubleWord.
            foreach (var i in EmergencyLowerCounter) arrayCreator.AddDoubleWord(i);
            // The caller's array is stored by reference, so later edits to it show up in the
            // property and in ToString. DataBytes, built from the values already passed, does not
            // change with those edits.
            this.EmergencyLowerCounter = EmergencyLowerCounter;
            DataBytes = arrayCreator.DataBytes;
            // CreateMessage is called only after DataBytes is assigned; the parsing constructors
            // in this file never call it.
            CreateMessage();
        }

        public SetStoredEmergencyLowerCounterMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // A List<byte> is required here, since as turns any other sequence type into null
            // before it reaches DataArrayConsumer.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // GetDoubleWordArray is asked for two values, and ToArray copies them into a new uint
            // array.
            EmergencyLowerCounter = arrayConsumer.GetDoubleWordArray(EmergencyLowerCounterMaxLength).ToArray();
        }

        [Description("2")] public uint[] EmergencyLowerCounter { get; }

        /// <summary>
        /// Both this and DefaultTimeMs return fixed numbers, 3 and 1000, the same pair used by
        /// every other SetStored request here.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns the type of the response class below, which shares this message type and the
        /// two-counter layout.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredEmergencyLowerCounterResponse);

        public override string ToString()
        {
            // For counters {10, 20}, this appends ", EmergencyLowerCounter: 10, 20" to the base
            // text.
            return base.ToString() + $", EmergencyLowerCounter: {string.Join(", ", EmergencyLowerCounter)}";
        }
    }

    /// <summary>
    /// Mirrors the request, but passes both addresses to the base constructor, uses ScResponse, and
    /// has no attempt, time or response-type overrides.
    /// </summary>
    public class SetStoredEmergencyLowerCounterResponse : Message
    {
        private const int EmergencyLowerCounterMaxLength = 2;

        public SetStoredEmergencyLowerCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] EmergencyLowerCounter) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER, TelegramType);
            // The same exact-length rule as the request applies, so a response cannot be built
            // from one or three counters.
            if (EmergencyLowerCounter.Length != EmergencyLowerCounterMaxLength)
                throw new ArgumentException("EmergencyLowerCounter has length of " + EmergencyLowerCounter.Length +
                                            ", the expected length is " + EmergencyLowerCounterMaxLength);
            foreach (var i in EmergencyLowerCounter) arrayCreator.AddDoubleWord(i);
            this.EmergencyLowerCounter = EmergencyLowerCounter;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredEmergencyLowerCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The two values come back in the order they were written, so element 0 is the first
            // value in the data bytes.
            EmergencyLowerCounter = arrayConsumer.GetDoubleWordArray(EmergencyLowerCounterMaxLength).ToArray();
        }

        [Description("2")] public uint[] EmergencyLowerCounter { get; }

        public override string ToString()
        {
            return base.ToString() + $", EmergencyLowerCounter: {string.Join(", ", EmergencyLowerCounter)}";
        }
    }
}
