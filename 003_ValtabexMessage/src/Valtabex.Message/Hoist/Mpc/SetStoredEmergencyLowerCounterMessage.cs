/*
 * Builds and decodes the MPC request that stores the emergency-lower counters, a fixed array of
 * three uint values, each written as a double word. The building constructor checks the length
 * before encoding, then calls CreateMessage. The parsing constructor reads exactly three double
 * words back. The reply type is SetStoredEmergencyLowerCounterResponse, which uses the same
 * three-double-word layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredEmergencyLowerCounterMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetStoredEmergencyLowerCounterResponse);

        /// <summary>
        /// Fixed count used by the length check and by the read; the Description attribute repeats
        /// it as "3".
        /// </summary>
        private const int EmergencyLowerCounterMaxLength = 3;
        [Description(("3"))]
        public uint[] EmergencyLowerCounter { get; }

        public SetStoredEmergencyLowerCounterMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, uint[] EmergencyLowerCounter)
            : base(destinationAddress)
        {

            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_STORED_EMERGENCY_LOWER_COUNTER, TelegramType);
            // An array of any length other than three throws. For example, { 5, 6 } gives
            // "EmergencyLowerCounter has length of 2, the expected length is 3". A null array
            // throws NullReferenceException when its Length is read.
            if (EmergencyLowerCounter.Length != EmergencyLowerCounterMaxLength)
                throw new ArgumentException("EmergencyLowerCounter has length of " + EmergencyLowerCounter.Length + ", the expected length is " + EmergencyLowerCounterMaxLength);
            // Each counter becomes one double word, in array order, so element 0 comes first in
            // the payload.
            foreach (var item in EmergencyLowerCounter)
                dataArray.AddDoubleWord(item);
            this.EmergencyLowerCounter = EmergencyLowerCounter;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetStoredEmergencyLowerCounterMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // Reads three double words in order and copies them into a new array.
            EmergencyLowerCounter = dataArray.GetDoubleWordArray(EmergencyLowerCounterMaxLength).ToArray();
        }

        /// <summary>
        /// For counters { 1, 2, 3 } this appends ", EmergencyLowerCounter: 1, 2, 3".
        /// </summary>
        public override string ToString() =>
            base.ToString() + ", EmergencyLowerCounter: " + string.Join(", ", EmergencyLowerCounter);
    }
}
