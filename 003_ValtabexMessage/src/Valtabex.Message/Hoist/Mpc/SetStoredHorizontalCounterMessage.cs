/*
 * Request that writes three HorizontalCounter values for
 * MPC_MESSAGE_SET_STORED_HORIZONTAL_COUNTER. The array constructor validates the count, appends
 * each value as a double word, stores DataBytes and calls CreateMessage. The byte constructor
 * decodes the same three values from received bytes. Its expected reply,
 * SetStoredHorizontalCounterResponse, uses the identical layout under MpcResponse.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredHorizontalCounterMessage : RequestMessage
    {
        private const int HorizontalCounterMaxLength = 3;

        /// <summary>
        /// Sets 3 attempts and a time value of 1000 in place of the base defaults.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        /// <summary>
        /// Names SetStoredHorizontalCounterResponse as the reply type for this request.
        /// </summary>
        protected override System.Type DefaultResponse => typeof(SetStoredHorizontalCounterResponse);

        public SetStoredHorizontalCounterMessage(DestinationAddress destinationAddress, uint[] HorizontalCounter)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_HORIZONTAL_COUNTER, TelegramType);
            // Validation happens before any value is added, and an array of length 5, for example,
            // throws with "has length of 5".
            if (HorizontalCounter.Length != HorizontalCounterMaxLength)
            {
                throw new ArgumentException($"HorizontalCounter has length of {HorizontalCounter.Length}, the expected length is {HorizontalCounterMaxLength}");
            }
            foreach (var val in HorizontalCounter)
            {
                // Values are encoded in array order, each as one double word.
                dataArrayCreator.AddDoubleWord(val);
            }
            // The property holds the caller's array, not a copy.
            this.HorizontalCounter = HorizontalCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredHorizontalCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Parses three double words with the same constant that the encoder checks against.
            HorizontalCounter = dataArrayConsumer.GetDoubleWordArray(HorizontalCounterMaxLength).ToArray();
        }

        [System.ComponentModel.Description("3")]
        public uint[] HorizontalCounter { get; }

        public override string ToString()
        {
            // For {4, 5, 6} this gives the base text followed by ", HorizontalCounter: 4, 5, 6".
            return base.ToString() + ", HorizontalCounter: " + string.Join(", ", HorizontalCounter);
        }
    }
}
