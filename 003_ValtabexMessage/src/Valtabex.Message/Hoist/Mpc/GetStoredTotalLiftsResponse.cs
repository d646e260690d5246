/*
 * Builds and parses the MPC response that holds the stored total lifts count as three unsigned
 * 32-bit values. One constructor checks that exactly three values are given, writes them as double
 * words through DataArrayCreator and calls CreateMessage. The other reads three double words back
 * from received bytes through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredTotalLiftsResponse : Message
    {
        /// <summary>
        /// Despite the name, this is an exact count: both constructors use it, one to check the
        /// array and one to read the payload.
        /// </summary>
        private const int TotalLiftsMaxLength = 3;

        public GetStoredTotalLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] TotalLifts) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_TOTAL_LIFTS, TelegramType);
            if (TotalLifts.Length != TotalLiftsMaxLength)
            {
                throw new ArgumentException($"{nameof(TotalLifts)} has length of {TotalLifts.Length}, the expected length is {TotalLiftsMaxLength}");
            }
            foreach (var value in TotalLifts)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.TotalLifts = TotalLifts;
            DataBytes = dataArrayCreator.DataBytes;
            // Runs after DataBytes is set from the creator, so it uses the complete three-value
            // payload.
            CreateMessage();
        }
        
        public GetStoredTotalLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // This path does not check the length of the received data itself and does not call
            // CreateMessage.
            TotalLifts = dataArrayConsumer.GetDoubleWordArray(TotalLiftsMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] TotalLifts {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"TotalLifts: {String.Join(", ", TotalLifts)}";
        }
    }
}
