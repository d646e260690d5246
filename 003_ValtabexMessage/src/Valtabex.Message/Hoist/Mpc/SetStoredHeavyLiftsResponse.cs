/*
 * Reply to SetStoredHeavyLiftsMessage that repeats three HeavyLifts values under the response
 * telegram type. Building it validates the array, encodes each value as a double word and calls
 * CreateMessage. Parsing reads three double words from the received payload.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredHeavyLiftsResponse : Message
    {
        private const int HeavyLiftsMaxLength = 3;

        public SetStoredHeavyLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] HeavyLifts)
            : base(destinationAddress, sourceAddress)
        {
            // Sets the response telegram type, which the creator on the next line takes along with
            // the message type.
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_HEAVY_LIFTS, TelegramType);
            // Keeps the fixed layout by rejecting any array whose length is not three.
            if (HeavyLifts.Length != HeavyLiftsMaxLength)
            {
                throw new ArgumentException($"HeavyLifts has length of {HeavyLifts.Length}, the expected length is {HeavyLiftsMaxLength}");
            }
            foreach (var val in HeavyLifts)
            {
                // Appends one double word per value.
                dataArrayCreator.AddDoubleWord(val);
            }
            this.HeavyLifts = HeavyLifts;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredHeavyLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads the three values in the order the array constructor wrote them.
            HeavyLifts = dataArrayConsumer.GetDoubleWordArray(HeavyLiftsMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] HeavyLifts { get; }

        public override string ToString()
        {
            // For {0, 0, 1} this appends ", HeavyLifts: 0, 0, 1" to the base text.
            return base.ToString() + ", HeavyLifts: " + string.Join(", ", HeavyLifts);
        }
    }
}
