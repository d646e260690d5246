/*
 * Builds and decodes the MPC response for stored emergency-stop counters. Its payload is exactly
 * three uint values, each written as a double word in array order. The building constructor
 * rejects arrays whose length is not three, encodes the counters and calls CreateMessage. The
 * parsing constructor reads three double words back. Both constructors pass destination and source
 * addresses to Message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredEmergencyStopCounterResponse : Message
    {
        /// <summary>
        /// Element count for both the length check and the read; the Description attribute carries
        /// the same "3".
        /// </summary>
        private const int EmergencyStopCounterMaxLength = 3;
        [Description(("3"))]
        public uint[] EmergencyStopCounter { get; }

        public SetStoredEmergencyStopCounterResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, uint[] EmergencyStopCounter)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_STOP_COUNTER, TelegramType);
            // For example, an empty array throws "EmergencyStopCounter has length of 0, the
            // expected length is 3"; a null array throws NullReferenceException here.
            if (EmergencyStopCounter.Length != EmergencyStopCounterMaxLength)
                throw new ArgumentException("EmergencyStopCounter has length of " + EmergencyStopCounter.Length + ", the expected length is " + EmergencyStopCounterMaxLength);
            foreach (var item in EmergencyStopCounter)
                dataArray.AddDoubleWord(item);
            // Stores the same array instance the caller passed in, not a copy.
            this.EmergencyStopCounter = EmergencyStopCounter;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetStoredEmergencyStopCounterResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // Reads three double words and turns them into a new uint array.
            EmergencyStopCounter = dataArray.GetDoubleWordArray(EmergencyStopCounterMaxLength).ToArray();
        }

        /// <summary>
        /// For counters { 0, 7, 9 } the suffix is ", EmergencyStopCounter: 0, 7, 9".
        /// </summary>
        public override string ToString() =>
            base.ToString() + ", EmergencyStopCounter: " + string.Join(", ", EmergencyStopCounter);
    }
}
