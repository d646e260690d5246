/*
 * Reply to SetStoredHorizontalCounterMessage that carries three HorizontalCounter values as double
 * words under the response telegram type. The array path validates the values, encodes them and
 * calls CreateMessage. The byte path reads the three values back from received data.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredHorizontalCounterResponse : Message
    {
        private const int HorizontalCounterMaxLength = 3;

        public SetStoredHorizontalCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] HorizontalCounter)
            : base(destinationAddress, sourceAddress)
        {
            // The telegram type is assigned first because the creator's constructor takes it as an
            // argument.
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_HORIZONTAL_COUNTER, TelegramType);
            // Any length other than three throws ArgumentException before anything is appended or
            // stored.
            if (HorizontalCounter.Length != HorizontalCounterMaxLength)
            {
                throw new ArgumentException($"HorizontalCounter has length of {HorizontalCounter.Length}, the expected length is {HorizontalCounterMaxLength}");
            }
            foreach (var val in HorizontalCounter)
            {
                // Appends each value as one double word, keeping the array order.
                dataArrayCreator.AddDoubleWord(val);
            }
            this.HorizontalCounter = HorizontalCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredHorizontalCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Decodes three double words, matching what the array constructor writes.
            HorizontalCounter = dataArrayConsumer.GetDoubleWordArray(HorizontalCounterMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] HorizontalCounter { get; }

        public override string ToString()
        {
            // Example: {3, 3, 0} gives ", HorizontalCounter: 3, 3, 0" after the base text.
            return base.ToString() + ", HorizontalCounter: " + string.Join(", ", HorizontalCounter);
        }
    }
}
