/*
 * Builds or reads an SC response with two unsigned emergency lower counters. The array constructor
 * checks there are exactly two, writes them in order as double words, stores the array and
 * assembles the message. The byte constructor reads two double words back and assembles nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredEmergencyLowerCounterResponse : Message
    {
        /// <summary>
        /// The length check and the parse share this count, so both directions agree on two
        /// elements.
        /// </summary>
        private const int EmergencyLowerCounterMaxLength = 2;
        public GetStoredEmergencyLowerCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] EmergencyLowerCounter) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_EMERGENCY_LOWER_COUNTER, TelegramType);
            if (EmergencyLowerCounter.Length != EmergencyLowerCounterMaxLength)
            {
                throw new System.ArgumentException("EmergencyLowerCounter has length of " + EmergencyLowerCounter.Length + ", the expected length is " + EmergencyLowerCounterMaxLength);
            }
            foreach (var data in EmergencyLowerCounter)
            {
                parser.AddDoubleWord(data);
            }
            // The caller's array reference is kept as is. Later edits to its elements show in the
            // property but not in the bytes already written.
            this.EmergencyLowerCounter = EmergencyLowerCounter;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredEmergencyLowerCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            EmergencyLowerCounter = parser.GetDoubleWordArray(EmergencyLowerCounterMaxLength).ToArray();
        }
        [Description("2")]
        public uint[] EmergencyLowerCounter { get; }
        public override string ToString()
        {
            // For {4, 0} this appends ", EmergencyLowerCounter: 4, 0".
            return base.ToString()
            + ", EmergencyLowerCounter: " + string.Join(", ", EmergencyLowerCounter);
        }
    }
}
