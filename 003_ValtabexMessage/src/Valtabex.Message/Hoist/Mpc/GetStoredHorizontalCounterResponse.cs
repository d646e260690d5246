/*
 * Converts between a three-value HorizontalCounter array and the payload of an MPC reply to
 * MPC_MESSAGE_GET_STORED_HORIZONTAL_COUNTER. The array constructor checks the length, appends each
 * value as a double word and builds the message. The byte constructor wraps the received DataBytes
 * in a DataArrayConsumer and reads the three values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredHorizontalCounterResponse : Message
    {
        private const int HorizontalCounterMaxLength = 3;

        public GetStoredHorizontalCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] HorizontalCounter) : base(destinationAddress,
            sourceAddress)
        {
            // TelegramType is set first because the DataArrayCreator on the next line takes it
            // together with the message type.
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_HORIZONTAL_COUNTER, TelegramType);
            if (HorizontalCounter.Length != HorizontalCounterMaxLength)
            {
                throw new ArgumentException($"{nameof(HorizontalCounter)} has length of {HorizontalCounter.Length}, the expected length is {HorizontalCounterMaxLength}");
            }
            // Values are appended in array order, so index 0 becomes the first double word added.
            foreach (var value in HorizontalCounter)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.HorizontalCounter = HorizontalCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredHorizontalCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The count comes from the constant, not from the payload, so the consumer is always
            // asked for exactly three double words.
            HorizontalCounter = dataArrayConsumer.GetDoubleWordArray(HorizontalCounterMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] HorizontalCounter {get;}
        public override string ToString()
        {
            // For {1, 2, 3} this appends ", HorizontalCounter: 1, 2, 3" to the base text.
            return $"{base.ToString()}, " + $"HorizontalCounter: {String.Join(", ", HorizontalCounter)}";
        }
    }
}
