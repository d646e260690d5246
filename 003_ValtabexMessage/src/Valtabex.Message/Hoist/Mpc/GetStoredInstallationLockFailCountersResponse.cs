/*
 * Carries three lock-fail counts in FailCount for
 * MPC_MESSAGE_GET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS. Encoding and decoding mirror each other.
 * The array path writes each count as a double word and builds the message, and the byte path
 * reads three double words back from DataBytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredInstallationLockFailCountersResponse : Message
    {
        private const int FailCountMaxLength = 3;

        public GetStoredInstallationLockFailCountersResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] FailCount) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_LOCK_FAIL_COUNTERS, TelegramType);
            // The length is checked after the creator exists but before any value is added, so a
            // wrong-sized array leaves no partial payload stored.
            if (FailCount.Length != FailCountMaxLength)
            {
                throw new ArgumentException($"{nameof(FailCount)} has length of {FailCount.Length}, the expected length is {FailCountMaxLength}");
            }
            foreach (var value in FailCount)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.FailCount = FailCount;
            // The payload is taken from the creator only after all three counts have been
            // appended, and CreateMessage runs last.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredInstallationLockFailCountersResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Decoding uses the same count constant as encoding, so both sides agree on three
            // values.
            FailCount = dataArrayConsumer.GetDoubleWordArray(FailCountMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] FailCount {get;}
        public override string ToString()
        {
            // Counts of {0, 4, 1} give ", FailCount: 0, 4, 1" after the base text.
            return $"{base.ToString()}, " + $"FailCount: {String.Join(", ", FailCount)}";
        }
    }
}
