/*
 * Builds and parses the MPC response that holds the stored trainer counter as three unsigned
 * 32-bit values. Building checks the count of three, writes each value as a double word through
 * DataArrayCreator, stores the array and calls CreateMessage last. Parsing reads three double
 * words back from received bytes through DataArrayConsumer, matching the written layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredTrainerCounterResponse : Message
    {
        private const int TrainerCounterMaxLength = 3;

        public GetStoredTrainerCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint[] TrainerCounter) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_TRAINER_COUNTER, TelegramType);
            // The check runs before any value is written, so a wrong count throws
            // ArgumentException and no payload is built.
            if (TrainerCounter.Length != TrainerCounterMaxLength)
            {
                throw new ArgumentException($"{nameof(TrainerCounter)} has length of {TrainerCounter.Length}, the expected length is {TrainerCounterMaxLength}");
            }
            foreach (var value in TrainerCounter)
            {
                dataArrayCreator.AddDoubleWord(value);
            }

            this.TrainerCounter = TrainerCounter;
            DataBytes = dataArrayCreator.DataBytes;
            // CreateMessage comes after TelegramType and DataBytes are set, so it works on the
            // finished three-value payload.
            CreateMessage();
        }
        
        public GetStoredTrainerCounterResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The parse path reads three double words and does not call CreateMessage.
            TrainerCounter = dataArrayConsumer.GetDoubleWordArray(TrainerCounterMaxLength).ToArray();
        }
          
        [Description("3")]
        public uint[] TrainerCounter {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"TrainerCounter: {String.Join(", ", TrainerCounter)}";
        }
    }
}
