/*
 * Builds and decodes the MPC request that sets four stored service counters. The sending
 * constructor checks the count, writes each value as a double word and completes the telegram. The
 * receiving constructor reads four double words back from raw data bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredServiceCountersMessage : RequestMessage
    {
        private const int ServiceCountersMaxLength = 4;

        /// <summary>
        /// These overrides give the base three attempts, a 1000 ms time setting and
        /// SetStoredServiceCountersResponse as the reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetStoredServiceCountersResponse);

        public SetStoredServiceCountersMessage(DestinationAddress destinationAddress, uint[] ServiceCounters)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_SERVICE_COUNTERS, TelegramType);
            // This message requires four values, unlike the three of the other counter messages
            // here, so three or five values throw ArgumentException.
            if (ServiceCounters.Length != ServiceCountersMaxLength)
            {
                throw new ArgumentException($"ServiceCounters has length of {ServiceCounters.Length}, the expected length is {ServiceCountersMaxLength}");
            }
            foreach (var val in ServiceCounters)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            this.ServiceCounters = ServiceCounters;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredServiceCountersMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Consumes four double words in the same order the sending side wrote them.
            ServiceCounters = dataArrayConsumer.GetDoubleWordArray(ServiceCountersMaxLength).ToArray();
        }

        [System.ComponentModel.Description("4")]
        public uint[] ServiceCounters { get; }

        public override string ToString()
        {
            // Lists the values comma-separated, for example ", ServiceCounters: 5, 0, 7, 9".
            return base.ToString() + ", ServiceCounters: " + string.Join(", ", ServiceCounters);
        }
    }
}
