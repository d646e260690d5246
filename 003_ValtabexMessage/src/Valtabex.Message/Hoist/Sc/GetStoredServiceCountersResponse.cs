/*
 * Builds or reads an SC response with four unsigned service counters, the largest array among
 * these SC responses. Building checks for exactly four, writes each counter as a double word and
 * assembles the message. Parsing reads four double words back in order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredServiceCountersResponse : Message
    {
        /// <summary>
        /// Four elements, matching the Description attribute "4" on ServiceCounters.
        /// </summary>
        private const int ServiceCountersMaxLength = 4;
        public GetStoredServiceCountersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] ServiceCounters) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_SERVICE_COUNTERS, TelegramType);
            // A three-element array throws, which stops the build before CreateMessage.
            if (ServiceCounters.Length != ServiceCountersMaxLength)
            {
                throw new System.ArgumentException("ServiceCounters has length of " + ServiceCounters.Length + ", the expected length is " + ServiceCountersMaxLength);
            }
            foreach (var data in ServiceCounters)
            {
                // For {1, 2, 3, 4} the payload holds 1, 2, 3, 4 as double words in that order.
                parser.AddDoubleWord(data);
            }
            this.ServiceCounters = ServiceCounters;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredServiceCountersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            ServiceCounters = parser.GetDoubleWordArray(ServiceCountersMaxLength).ToArray();
        }
        [Description("4")]
        public uint[] ServiceCounters { get; }
        public override string ToString()
        {
            // This appends ", ServiceCounters: 1, 2, 3, 4" for that same example.
            return base.ToString()
            + ", ServiceCounters: " + string.Join(", ", ServiceCounters);
        }
    }
}
