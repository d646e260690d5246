/*
 * Builds and decodes the response that carries exactly three stored trainer counters, each a uint.
 * The creating constructor checks the array length, appends every counter in array order through a
 * DataArrayCreator tagged with MPC_MESSAGE_SET_STORED_TRAINER_COUNTER, stores the result in
 * DataBytes and then calls CreateMessage. The parsing constructor reads three double words back
 * from received bytes, so the writer and the reader must agree on both the count and the order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetStoredTrainerCounterResponse : Message
    {
        /// <summary>
        /// This is an exact count rather than an upper bound: the creating constructor rejects any
        /// other length, and the parser always reads this many double words.
        /// </summary>
        private const int TrainerCounterMaxLength = 3;

        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetStoredTrainerCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TrainerCounter) : base(destinationAddress,
          sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_TRAINER_COUNTER, TelegramType);

            // For example, a two-element array throws "TrainerCounter has length of 2, the
            // expected length is 3". A null array fails on .Length before anything is written.
            if (TrainerCounter.Length != TrainerCounterMaxLength)
                throw new System.ArgumentException("TrainerCounter has length of " + TrainerCounter.Length + ", the expected length is " + TrainerCounterMaxLength);

            foreach (var item in TrainerCounter)
                creator.AddDoubleWord(item);

            // The property keeps the caller's array reference and does not make a copy.
            this.TrainerCounter = TrainerCounter;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }


        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetStoredTrainerCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
          sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as-cast yields null unless dataBytes really is a List<byte>, so callers must
            // pass a List.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // Reads three double words whatever the size of the payload, mirroring the three
            // AddDoubleWord calls in the creating constructor.
            TrainerCounter = consumer.GetDoubleWordArray(TrainerCounterMaxLength).ToArray();
        }


        /// <summary>
		  /// name: TrainerCounter, longName: Trainer Counter
		  /// </summary>
		[System.ComponentModel.Description("3")]
        public uint[] TrainerCounter { get; }
        public override string ToString()
        {
            // string.Join lists the counters comma-separated, for example "TrainerCounter: 5, 0,
            // 12".
            return base.ToString() + $", TrainerCounter: {string.Join(", ", TrainerCounter)}";
        }
    }
}
