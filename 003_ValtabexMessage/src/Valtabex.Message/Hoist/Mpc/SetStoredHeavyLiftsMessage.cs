/*
 * Request that stores three HeavyLifts values through MPC_MESSAGE_SET_STORED_HEAVY_LIFTS. The
 * array constructor checks the count, appends each value as a double word and builds the message.
 * The byte constructor parses the same payload. SetStoredHeavyLiftsResponse is its expected reply
 * and shares this layout.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredHeavyLiftsMessage : RequestMessage
    {
        private const int HeavyLiftsMaxLength = 3;

        /// <summary>
        /// Overrides the base request with 3 attempts and a time value of 1000.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        /// <summary>
        /// Ties the request to SetStoredHeavyLiftsResponse as its reply type.
        /// </summary>
        protected override System.Type DefaultResponse => typeof(SetStoredHeavyLiftsResponse);

        public SetStoredHeavyLiftsMessage(DestinationAddress destinationAddress, uint[] HeavyLifts)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_HEAVY_LIFTS, TelegramType);
            // An array of length 2 or 4 throws ArgumentException, and the message names the actual
            // length and the expected 3.
            if (HeavyLifts.Length != HeavyLiftsMaxLength)
            {
                throw new ArgumentException($"HeavyLifts has length of {HeavyLifts.Length}, the expected length is {HeavyLiftsMaxLength}");
            }
            foreach (var val in HeavyLifts)
            {
                // The values are appended in order, so HeavyLifts[2] becomes the last double word.
                dataArrayCreator.AddDoubleWord(val);
            }
            this.HeavyLifts = HeavyLifts;
            DataBytes = dataArrayCreator.DataBytes;
            // CreateMessage runs only after TelegramType and DataBytes are both set.
            CreateMessage();
        }

        public SetStoredHeavyLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The decoder uses the same constant, so parsing expects three double words, as
            // encoding writes.
            HeavyLifts = dataArrayConsumer.GetDoubleWordArray(HeavyLiftsMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] HeavyLifts { get; }

        public override string ToString()
        {
            // Example: {10, 20, 30} gives ", HeavyLifts: 10, 20, 30" after the base text.
            return base.ToString() + ", HeavyLifts: " + string.Join(", ", HeavyLifts);
        }
    }
}
