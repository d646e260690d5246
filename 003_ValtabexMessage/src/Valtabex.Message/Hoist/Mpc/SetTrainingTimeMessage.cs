/*
 * Represents the request that sets a training time in seconds, as a single ushort. The creating
 * constructor writes that value as one word under MPC_MESSAGE_SET_TRAINING_TIME and then calls
 * CreateMessage. The parsing constructor reads one word back. DefaultResponse names
 * SetTrainingTimeResponse as the reply type; that reply has no fields of its own.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetTrainingTimeMessage : RequestMessage
    {

        /// <summary>
        /// These are fixed defaults for RequestMessage: 3, 1000, and the response type paired with
        /// this request.
        /// </summary>
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetTrainingTimeResponse); } }

        /// <summary>
        /// Constructor used to create a request
        /// </summary>
        public SetTrainingTimeMessage(DestinationAddress destinationAddress,ushort TrainingTimeS) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_TRAINING_TIME, TelegramType);

            // The whole payload is this one word, and the parser reads exactly one word back.
            creator.AddWord(TrainingTimeS);
            this.TrainingTimeS = TrainingTimeS;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetTrainingTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // The as-cast yields null unless a List<byte> is passed.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // Only decodes the value; CreateMessage is not called on this path.
            TrainingTimeS = consumer.GetWord();
        }


		/// <summary>
		/// name: Training Time (s), longName: Training Time (s)
		/// </summary>
		public ushort TrainingTimeS { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                                $"{nameof(TrainingTimeS)}: {TrainingTimeS}";
        }
    }
}
