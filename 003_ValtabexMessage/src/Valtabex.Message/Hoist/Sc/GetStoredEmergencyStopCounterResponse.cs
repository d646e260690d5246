/*
 * Builds or reads an SC response carrying two unsigned emergency stop counters. Outgoing values
 * are length-checked, encoded as consecutive double words and followed by message assembly.
 * Incoming bytes are decoded into a two-element array in the same order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredEmergencyStopCounterResponse : Message
    {
        private const int EmergencyStopCounterMaxLength = 2;
        public GetStoredEmergencyStopCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] EmergencyStopCounter) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_EMERGENCY_STOP_COUNTER, TelegramType);
            // A null array fails on .Length with a NullReferenceException instead of the
            // ArgumentException below.
            if (EmergencyStopCounter.Length != EmergencyStopCounterMaxLength)
            {
                throw new System.ArgumentException("EmergencyStopCounter has length of " + EmergencyStopCounter.Length + ", the expected length is " + EmergencyStopCounterMaxLength);
            }
            // Counters go out in array order: index 0 first, then index 1.
            foreach (var data in EmergencyStopCounter)
            {
                parser.AddDoubleWord(data);
            }
            this.EmergencyStopCounter = EmergencyStopCounter;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        /// <summary>
        /// Unlike the other constructor, this one never calls CreateMessage. It keeps the received
        /// bytes and decodes from them.
        /// </summary>
        public GetStoredEmergencyStopCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            EmergencyStopCounter = parser.GetDoubleWordArray(EmergencyStopCounterMaxLength).ToArray();
        }
        [Description("2")]
        public uint[] EmergencyStopCounter { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", EmergencyStopCounter: " + string.Join(", ", EmergencyStopCounter);
        }
    }
}
