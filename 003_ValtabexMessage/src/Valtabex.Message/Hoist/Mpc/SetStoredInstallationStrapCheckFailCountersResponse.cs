/*
 * Builds or reads the payload of an MPC response that carries three unsigned fail counters. The
 * array constructor checks the length, writes each counter as a double word, keeps the array and
 * then assembles the message. The byte constructor wraps received bytes and reads exactly three
 * double words back into FailCount.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredInstallationStrapCheckFailCountersResponse : Message
    {
        /// <summary>
        /// Both the length check and the parse use this count. The Description attribute on
        /// FailCount repeats it as "3".
        /// </summary>
        private const int FailCountMaxLength = 3;

        public SetStoredInstallationStrapCheckFailCountersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] FailCount)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_STRAP_CHECK_FAIL_COUNTERS, TelegramType);
            // The creator already exists, but no counter is written before this check. An array of
            // 2 throws "FailCount has length of 2, the expected length is 3".
            if (FailCount.Length != FailCountMaxLength)
            {
                throw new ArgumentException($"FailCount has length of {FailCount.Length}, the expected length is {FailCountMaxLength}");
            }
            foreach (var val in FailCount)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            this.FailCount = FailCount;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredInstallationStrapCheckFailCountersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // Only a List<byte> survives the as-cast. Any other sequence type leaves DataBytes
            // null before the consumer is built from it.
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            FailCount = dataArrayConsumer.GetDoubleWordArray(FailCountMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] FailCount { get; }

        public override string ToString()
        {
            return base.ToString() + ", FailCount: " + string.Join(", ", FailCount);
        }
    }
}
