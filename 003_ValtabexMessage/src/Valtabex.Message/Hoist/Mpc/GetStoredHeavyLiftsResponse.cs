/*
 * Builds and parses the reply telegram that carries three stored HeavyLifts values for
 * MPC_MESSAGE_GET_STORED_HEAVY_LIFTS. The array constructor checks the count, writes each value
 * into DataBytes through DataArrayCreator and then calls CreateMessage. The byte constructor does
 * the reverse and reads the values back out of a received payload through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredHeavyLiftsResponse : Message
    {
        /// <summary>
        /// The value count is fixed at three for both building and parsing, and the Description
        /// text on HeavyLifts repeats it as "3", so change both together.
        /// </summary>
        private const int HeavyLiftsMaxLength = 3;

        public GetStoredHeavyLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] HeavyLifts) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_HEAVY_LIFTS, TelegramType);
            // Any length other than exactly three throws before anything is stored, so a
            // two-element array never reaches the payload.
            if (HeavyLifts.Length != HeavyLiftsMaxLength)
            {
                throw new ArgumentException($"{nameof(HeavyLifts)} has length of {HeavyLifts.Length}, the expected length is {HeavyLiftsMaxLength}");
            }
            foreach (var value in HeavyLifts)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.HeavyLifts = HeavyLifts;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredHeavyLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads three double words in payload order, so a payload built from {5, 0, 12} gives
            // back {5, 0, 12}.
            HeavyLifts = dataArrayConsumer.GetDoubleWordArray(HeavyLiftsMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] HeavyLifts {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"HeavyLifts: {String.Join(", ", HeavyLifts)}";
        }
    }
}
