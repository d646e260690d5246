/*
 * Holds the request and response for SC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER, each carrying
 * exactly two uint counters. Building a message checks the count, feeds each counter to a
 * DataArrayCreator with AddDoubleWord, keeps the array, copies the creator's DataBytes and calls
 * CreateMessage, in that order. Parsing a message takes received bytes as a List<byte>, hands them
 * to a DataArrayConsumer and reads two values. The request differs from the response in its
 * TelegramType, its single-address base call, and its overrides for attempts, time and the
 * expected response type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetStoredEmergencyStopCounterMessage : RequestMessage
    {
        private const int EmergencyStopCounterMaxLength = 2;

        public SetStoredEmergencyStopCounterMessage(DestinationAddress destinationAddress,
            uint[] EmergencyStopCounter) : base(destinationAddress)
        {
            // Set before the creator is constructed, because DataArrayCreator receives
            // TelegramType together with the message type.
            TelegramType = TelegramType.ScRequest;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER, TelegramType);
            // Exact equality is required, not an upper bound. {0, 0} passes, while an empty array
            // throws ArgumentException with length 0 and expected 2.
            if (EmergencyStopCounter.Length != EmergencyStopCounterMaxLength)
                throw new ArgumentException("EmergencyStopCounter has length of " + EmergencyStopCounter.Length +
                                            ", the expected length is " + EmergencyStopCounterMaxLength);
            // Counters are appended in array order, one AddDoubleWord call each.
            foreach (var i in EmergencyStopCounter) arrayCreator.AddDoubleWord(i);
            // Kept by reference, not copied; DataBytes is taken from the creator afterwards, so it
            // reflects the values at this moment.
            this.EmergencyStopCounter = EmergencyStopCounter;
            DataBytes = arrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredEmergencyStopCounterMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // If dataBytes is not a List<byte>, as produces null and DataBytes is left null.
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Exactly two values are requested from the consumer, matching the count the building
            // constructor enforces.
            EmergencyStopCounter = arrayConsumer.GetDoubleWordArray(EmergencyStopCounterMaxLength).ToArray();
        }

        [Description("2")] public uint[] EmergencyStopCounter { get; }

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Points at the response class below, which uses the same message type and the same
        /// two-counter rule.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredEmergencyStopCounterResponse);

        public override string ToString()
        {
            // For {3, 0}, this yields the base text followed by ", EmergencyStopCounter: 3, 0".
            return base.ToString() + $", EmergencyStopCounter: {string.Join(", ", EmergencyStopCounter)}";
        }
    }

    /// <summary>
    /// Same layout as the request, built with ScResponse and both addresses passed to the base
    /// constructor.
    /// </summary>
    public class SetStoredEmergencyStopCounterResponse : Message
    {
        private const int EmergencyStopCounterMaxLength = 2;

        public SetStoredEmergencyStopCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] EmergencyStopCounter) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var arrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER, TelegramType);
            // Rejects any array whose length is not 2, before CreateMessage can run.
            if (EmergencyStopCounter.Length != EmergencyStopCounterMaxLength)
                throw new ArgumentException("EmergencyStopCounter has length of " + EmergencyStopCounter.Length +
                                            ", the expected length is " + EmergencyStopCounterMaxLength);
            foreach (var i in EmergencyStopCounter) arrayCreator.AddDoubleWord(i);
            this.EmergencyStopCounter = EmergencyStopCounter;
            DataBytes = arrayCreator.DataBytes;
            // Runs after DataBytes is assigned from the creator; the parsing constructor below
            // leaves it uncalled.
            CreateMessage();
        }

        public SetStoredEmergencyStopCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The consumer is built with TelegramType.ScResponse, set two lines earlier, together
            // with the received bytes.
            EmergencyStopCounter = arrayConsumer.GetDoubleWordArray(EmergencyStopCounterMaxLength).ToArray();
        }

        [Description("2")] public uint[] EmergencyStopCounter { get; }

        public override string ToString()
        {
            return base.ToString() + $", EmergencyStopCounter: {string.Join(", ", EmergencyStopCounter)}";
        }
    }
}
