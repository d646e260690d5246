/*
 * Reply telegram for MPC_MESSAGE_GET_STORED_NORMALIZED_LIFTS that carries three uint values in
 * NormalizedLifts. The array constructor validates the count, encodes each value as a double word,
 * assigns DataBytes and calls CreateMessage. The byte constructor takes a received payload and
 * decodes the same three double words.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredNormalizedLiftsResponse : Message
    {
        private const int NormalizedLiftsMaxLength = 3;

        public GetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] NormalizedLifts) : base(destinationAddress,
            sourceAddress)
        {
            // The response telegram type is set before the creator is made, because the creator's
            // constructor takes it as an argument.
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_NORMALIZED_LIFTS, TelegramType);
            // Rejects any array whose length is not three; for example, an empty array reports a
            // length of 0 against the expected 3.
            if (NormalizedLifts.Length != NormalizedLiftsMaxLength)
            {
                throw new ArgumentException($"{nameof(NormalizedLifts)} has length of {NormalizedLifts.Length}, the expected length is {NormalizedLiftsMaxLength}");
            }
            foreach (var value in NormalizedLifts)
            {
                // Appends one double word per value, so the payload grows by three double words.
                dataArrayCreator.AddDoubleWord(value);
            }

            this.NormalizedLifts = NormalizedLifts;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads the values in the order they were written, so NormalizedLifts[0] is the first
            // double word in the payload.
            NormalizedLifts = dataArrayConsumer.GetDoubleWordArray(NormalizedLiftsMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] NormalizedLifts {get;}
        public override string ToString()
        {
            // For {7, 8, 9} this gives the base text followed by ", NormalizedLifts: 7, 8, 9".
            return $"{base.ToString()}, " + $"NormalizedLifts: {String.Join(", ", NormalizedLifts)}";
        }
    }
}
