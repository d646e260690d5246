/*
 * Builds and parses the MPC response that carries the stored service counters as four unsigned
 * 32-bit values. The value constructor enforces the count of four, appends each counter as a
 * double word through DataArrayCreator and then calls CreateMessage. The byte constructor reads
 * four double words from the received payload through DataArrayConsumer into the same property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredServiceCountersResponse : Message
    {
        /// <summary>
        /// Four here, unlike the three used by the sibling stored-value responses; the Description
        /// attribute on the property states the same count.
        /// </summary>
        private const int ServiceCountersMaxLength = 4;

        public GetStoredServiceCountersResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] ServiceCounters) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_SERVICE_COUNTERS, TelegramType);
            // Passing five counters throws an ArgumentException reading "ServiceCounters has
            // length of 5, the expected length is 4".
            if (ServiceCounters.Length != ServiceCountersMaxLength)
            {
                throw new ArgumentException($"{nameof(ServiceCounters)} has length of {ServiceCounters.Length}, the expected length is {ServiceCountersMaxLength}");
            }
            foreach (var value in ServiceCounters)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.ServiceCounters = ServiceCounters;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredServiceCountersResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The count passed here must stay equal to the one the building constructor enforces,
            // or the values would be read with a different layout.
            ServiceCounters = dataArrayConsumer.GetDoubleWordArray(ServiceCountersMaxLength).ToArray();
        }
          
        [Description("4")]
        public uint[] ServiceCounters {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"ServiceCounters: {String.Join(", ", ServiceCounters)}";
        }
    }
}
