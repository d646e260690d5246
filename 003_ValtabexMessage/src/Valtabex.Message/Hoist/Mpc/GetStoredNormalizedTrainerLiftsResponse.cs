/*
 * Carries three NormalizedTrainerLifts values in the reply to
 * MPC_MESSAGE_GET_STORED_NORMALIZED_TRAINER_LIFTS. Building a reply goes from the array, through a
 * length check and DataArrayCreator, into DataBytes and then CreateMessage. Reading a reply goes
 * from the received bytes, through DataArrayConsumer, back into the array property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredNormalizedTrainerLiftsResponse : Message
    {
        /// <summary>
        /// This is the single count shared by the check, the decoder call and the error message.
        /// </summary>
        private const int NormalizedTrainerLiftsMaxLength = 3;

        public GetStoredNormalizedTrainerLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] NormalizedTrainerLifts) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_NORMALIZED_TRAINER_LIFTS, TelegramType);
            // Throws ArgumentException with both lengths, for example "has length of 4, the
            // expected length is 3".
            if (NormalizedTrainerLifts.Length != NormalizedTrainerLiftsMaxLength)
            {
                throw new ArgumentException($"{nameof(NormalizedTrainerLifts)} has length of {NormalizedTrainerLifts.Length}, the expected length is {NormalizedTrainerLiftsMaxLength}");
            }
            foreach (var value in NormalizedTrainerLifts)
            {
                // Each value is encoded as one double word, in array order.
                dataArrayCreator.AddDoubleWord(value);
            }

            // The array is stored only after validation, so the property never holds a wrong-sized
            // array from this constructor.
            this.NormalizedTrainerLifts = NormalizedTrainerLifts;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredNormalizedTrainerLiftsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The consumer is built on the same TelegramType as the encoder, and it is asked for
            // exactly three double words.
            NormalizedTrainerLifts = dataArrayConsumer.GetDoubleWordArray(NormalizedTrainerLiftsMaxLength).ToArray();
        }
          
        /// <summary>
        /// The text "3" repeats NormalizedTrainerLiftsMaxLength.
        /// </summary>
        [Description("3")]
        public uint[] NormalizedTrainerLifts {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"NormalizedTrainerLifts: {String.Join(", ", NormalizedTrainerLifts)}";
        }
    }
}
