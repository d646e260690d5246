/*
 * Represents the request that sets trainer settings: an enabled flag, a maximum training time in
 * seconds and an expiration date held as a uint. The creating constructor writes these as a bool,
 * a word and a double word, in that order, under MPC_MESSAGE_SET_TRAINER_SETTINGS, and then calls
 * CreateMessage. The parsing constructor reads the same three fields back in the same order.
 * DefaultResponse ties this request to SetTrainerSettingsResponse, which carries an identical
 * field layout.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetTrainerSettingsMessage : RequestMessage
    {

        /// <summary>
        /// These overrides hand RequestMessage fixed values: 3, 1000, and the response type this
        /// request is paired with.
        /// </summary>
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetTrainerSettingsResponse); } }

        /// <summary>
        /// Constructor used to create a request
        /// </summary>
        public SetTrainerSettingsMessage(DestinationAddress destinationAddress,bool Enabled,ushort MaxTrainingTimeS,uint ExpirationDate) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_TRAINER_SETTINGS, TelegramType);

            // The write order bool, word, double word must match the read order in the parsing
            // constructor. Swapping any two would make each side misread the other's fields.
            creator.AddBool(Enabled);
            this.Enabled = Enabled;
            creator.AddWord(MaxTrainingTimeS);
            this.MaxTrainingTimeS = MaxTrainingTimeS;
            creator.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;

            DataBytes = creator.DataBytes;
            // Called last so that DataBytes already holds the complete payload.
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetTrainerSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // The as-cast yields null unless dataBytes is a List<byte>, so callers must pass a
            // List.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // Reads the fields in the order they were written. Unlike the creating constructor,
            // this one does not call CreateMessage; it only decodes.
            Enabled = consumer.GetBool();
            MaxTrainingTimeS = consumer.GetWord();
            ExpirationDate = consumer.GetDoubleWord();
        }


		/// <summary>
		/// name: Enabled, longName: Enabled
		/// </summary>
		public bool Enabled { get; }

		/// <summary>
		/// name: Max Training Time (S), longName: Maximum Trainig Time (S)
		/// </summary>
		public ushort MaxTrainingTimeS { get; }

		/// <summary>
		/// name: Expiration Date, longName: Expiration Date (Unix)
		/// </summary>
		public uint ExpirationDate { get; }
        public override string ToString()
        {
            // Each field is labelled with nameof, so renaming a property changes its label in the
            // output.
            return base.ToString() + ", " +
                                $"{nameof(Enabled)}: {Enabled}, " +
                                $"{nameof(MaxTrainingTimeS)}: {MaxTrainingTimeS}, " + 
                                $"{nameof(ExpirationDate)}: {ExpirationDate}";
        }
    }
}
