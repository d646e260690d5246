/*
 * MPC response carrying the stored EmergencyLowerCounter as exactly three 32-bit values. The
 * sending constructor checks the length, appends each value as a double word in array order and
 * builds the telegram. The receiving constructor reads three double words back from the data
 * bytes. ToString lists the values separated by commas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredEmergencyLowerCounterResponse : Message
    {
        private const int EmergencyLowerCounterMaxLength = 3;

        public GetStoredEmergencyLowerCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] EmergencyLowerCounter) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER, TelegramType);
            // Exactly three values are needed. An array of 2 or 4 throws ArgumentException before
            // anything is encoded, and a null array fails at the Length access.
            if (EmergencyLowerCounter.Length != EmergencyLowerCounterMaxLength)
            {
                throw new ArgumentException($"{nameof(EmergencyLowerCounter)} has length of {EmergencyLowerCounter.Length}, the expected length is {EmergencyLowerCounterMaxLength}");
            }
            foreach (var value in EmergencyLowerCounter)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The caller's array is stored, not copied. Later changes to it show in the property
            // but not in the bytes already encoded.
            this.EmergencyLowerCounter = EmergencyLowerCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredEmergencyLowerCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // Only a List<byte> survives this cast; any other sequence leaves DataBytes null.
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            EmergencyLowerCounter = dataArrayConsumer.GetDoubleWordArray(EmergencyLowerCounterMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] EmergencyLowerCounter {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"EmergencyLowerCounter: {String.Join(", ", EmergencyLowerCounter)}";
        }
    }
}
