/*
 * MPC response holding the stored EmergencyStopCounter as three 32-bit values. Building one checks
 * the length, writes each value as a double word in array order and creates the telegram. Parsing
 * one reads three double words from the received data. ToString shows the values separated by
 * commas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredEmergencyStopCounterResponse : Message
    {
        private const int EmergencyStopCounterMaxLength = 3;

        public GetStoredEmergencyStopCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] EmergencyStopCounter) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER, TelegramType);
            // The count must be exactly three. For example, a one-element array throws
            // ArgumentException naming length 1, and nothing is encoded.
            if (EmergencyStopCounter.Length != EmergencyStopCounterMaxLength)
            {
                throw new ArgumentException($"{nameof(EmergencyStopCounter)} has length of {EmergencyStopCounter.Length}, the expected length is {EmergencyStopCounterMaxLength}");
            }
            foreach (var value in EmergencyStopCounter)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The same array instance is kept, so later edits by the caller change the property
            // but leave the encoded bytes as they were.
            this.EmergencyStopCounter = EmergencyStopCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredEmergencyStopCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The cast yields null unless the sequence is a List<byte>, and that result is what
            // the consumer reads.
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            EmergencyStopCounter = dataArrayConsumer.GetDoubleWordArray(EmergencyStopCounterMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] EmergencyStopCounter {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"EmergencyStopCounter: {String.Join(", ", EmergencyStopCounter)}";
        }
    }
}
