/*
 * Reply telegram for MPC_MESSAGE_SET_STORED_INSTALLATION_COUNTER that carries three
 * InstallationCounter values. The array constructor checks the count, writes each value as a
 * double word into DataBytes and calls CreateMessage. The byte constructor reads three double
 * words back out of a received payload with DataArrayConsumer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredInstallationCounterResponse : Message
    {
        /// <summary>
        /// This is the fixed count used by the length check, the error text and the decoder; the
        /// Description "3" on the property repeats it.
        /// </summary>
        private const int InstallationCounterMaxLength = 3;

        public SetStoredInstallationCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] InstallationCounter)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_COUNTER, TelegramType);
            // An empty array reports a length of 0 against the expected 3 and throws
            // ArgumentException.
            if (InstallationCounter.Length != InstallationCounterMaxLength)
            {
                throw new ArgumentException($"InstallationCounter has length of {InstallationCounter.Length}, the expected length is {InstallationCounterMaxLength}");
            }
            foreach (var val in InstallationCounter)
            {
                // One double word is appended per value, in array order.
                dataArrayCreator.AddDoubleWord(val);
            }
            // The array is kept only after it passes the length check.
            this.InstallationCounter = InstallationCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredInstallationCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads the same three double words the array constructor encodes.
            InstallationCounter = dataArrayConsumer.GetDoubleWordArray(InstallationCounterMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] InstallationCounter { get; }

        public override string ToString()
        {
            // For {9, 0, 2} this returns the base text plus ", InstallationCounter: 9, 0, 2".
            return base.ToString() + ", InstallationCounter: " + string.Join(", ", InstallationCounter);
        }
    }
}
