/*
 * Builds and decodes the MPC request that sets the stored trainer counter, three unsigned values.
 * The sending constructor validates the count, packs each value as a double word and completes the
 * telegram. The receiving constructor reads three double words from raw bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTrainerCounterMessage : RequestMessage
    {
        private const int TrainerCounterMaxLength = 3;

        /// <summary>
        /// Request defaults: three attempts, 1000 ms, and SetStoredTrainerCounterResponse as the
        /// reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetStoredTrainerCounterResponse);

        public SetStoredTrainerCounterMessage(DestinationAddress destinationAddress, uint[] TrainerCounter)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator((MessageType)MessageType.MPC_MESSAGE_SET_STORED_TRAINER_COUNTER, TelegramType);
            // Only exactly three values pass, and the check runs before any packing.
            if (TrainerCounter.Length != TrainerCounterMaxLength)
            {
                throw new ArgumentException($"TrainerCounter has length of {TrainerCounter.Length}, the expected length is {TrainerCounterMaxLength}");
            }
            foreach (var val in TrainerCounter)
            {
                dataArrayCreator.AddDoubleWord(val);
            }
            // The caller's array is kept by reference, so later edits change this property and
            // ToString but not the packed DataBytes.
            this.TrainerCounter = TrainerCounter;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SetStoredTrainerCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            TrainerCounter = dataArrayConsumer.GetDoubleWordArray(TrainerCounterMaxLength).ToArray();
        }

        /// <summary>
        /// This literal "3" matches TrainerCounterMaxLength but does not follow a change to that
        /// constant.
        /// </summary>
        [System.ComponentModel.Description("3")]
        public uint[] TrainerCounter { get; }

        public override string ToString()
        {
            return base.ToString() + ", TrainerCounter: " + string.Join(", ", TrainerCounter);
        }
    }
}
