/*
 * Builds and parses the MPC response that carries the stored total lift time as three unsigned
 * 32-bit values. Building validates the length, appends the values in order as double words
 * through DataArrayCreator and finishes with CreateMessage. Parsing turns received payload bytes
 * into the same three values through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredTotalLiftTimeResponse : Message
    {
        private const int TotalLiftTimeSMaxLength = 3;

        public GetStoredTotalLiftTimeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] TotalLiftTimeS) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME, TelegramType);
            // An empty array fails this check too and throws with "has length of 0, the expected
            // length is 3".
            if (TotalLiftTimeS.Length != TotalLiftTimeSMaxLength)
            {
                throw new ArgumentException($"{nameof(TotalLiftTimeS)} has length of {TotalLiftTimeS.Length}, the expected length is {TotalLiftTimeSMaxLength}");
            }
            foreach (var value in TotalLiftTimeS)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            // The property keeps the caller's array, not a copy, so changing an element afterwards
            // changes what ToString prints.
            this.TotalLiftTimeS = TotalLiftTimeS;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredTotalLiftTimeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Three double words are read in sequence to match the order the building constructor
            // wrote them.
            TotalLiftTimeS = dataArrayConsumer.GetDoubleWordArray(TotalLiftTimeSMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] TotalLiftTimeS {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"TotalLiftTimeS: {String.Join(", ", TotalLiftTimeS)}";
        }
    }
}
