/*
 * Builds and decodes the MPC request that sets the stored total lift count, three unsigned values.
 * One constructor packs the caller's values into double words and completes the telegram; the
 * other parses three double words from received data.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTotalLiftsMessage : RequestMessage
    {
        private const int TotalLiftsMaxLength = 3;

        /// <summary>
        /// Request defaults: three attempts, 1000 ms, and SetStoredTotalLiftsResponse as the reply
        /// type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetStoredTotalLiftsResponse);

        public SetStoredTotalLiftsMessage(DestinationAddress destinationAddress, uint[] TotalLifts)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TOTAL_LIFTS, TelegramType);
            // For example, new uint[] { 1, 2, 3, 4 } throws "has length of 4, the expected length
            // is 3" before any value is packed.
            if (TotalLifts.Length != TotalLiftsMaxLength)
            {
                throw new ArgumentException($"TotalLifts has length of {TotalLifts.Length}, the expected length is {TotalLiftsMaxLength}");
            }
            foreach (var val in TotalLifts)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            // The property holds the caller's array reference, while DataBytes is a separate
            // packed result.
            this.TotalLifts = TotalLifts;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredTotalLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            TotalLifts = dataArrayConsumer.GetDoubleWordArray(TotalLiftsMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] TotalLifts { get; }

        public override string ToString()
        {
            // Produces, for example, ", TotalLifts: 1, 2, 3" after the base text.
            return base.ToString() + ", TotalLifts: " + string.Join(", ", TotalLifts);
        }
    }
}
