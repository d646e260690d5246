/*
 * Builds and decodes the MPC response for stored emergency-lower counters. The response echoes
 * three uint counters as three double words, under the MpcResponse telegram type and with both
 * addresses passed to Message. The building constructor validates the length, encodes each counter
 * in order and calls CreateMessage. The parsing constructor reads three double words back into a
 * new array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredEmergencyLowerCounterResponse : Message
    {
        /// <summary>
        /// Shared by the length check and the read; the Description attribute repeats the value
        /// "3".
        /// </summary>
        private const int EmergencyLowerCounterMaxLength = 3;
        [Description(("3"))]
        public uint[] EmergencyLowerCounter { get; }

        public SetStoredEmergencyLowerCounterResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, uint[] EmergencyLowerCounter)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER, TelegramType);
            // The check comes before any element is added, so a wrong length produces no partial
            // payload. For example, four counters throw "…has length of 4, the expected length is
            // 3".
            if (EmergencyLowerCounter.Length != EmergencyLowerCounterMaxLength)
                throw new ArgumentException("EmergencyLowerCounter has length of " + EmergencyLowerCounter.Length + ", the expected length is " + EmergencyLowerCounterMaxLength);
            foreach (var item in EmergencyLowerCounter)
                dataArray.AddDoubleWord(item);
            // Keeps the caller's array reference; DataBytes already holds its encoded values.
            this.EmergencyLowerCounter = EmergencyLowerCounter;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetStoredEmergencyLowerCounterResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // Decodes exactly three double words, in the order they were written.
            EmergencyLowerCounter = dataArray.GetDoubleWordArray(EmergencyLowerCounterMaxLength).ToArray();
        }

        public override string ToString() =>
            base.ToString() + ", EmergencyLowerCounter: " + string.Join(", ", EmergencyLowerCounter);
    }
}
