/*
 * Builds and parses the MPC request that carries an MdBoardAddress value named Board. The building
 * constructor writes the board as one byte and calls CreateMessage. The parsing constructor reads
 * one byte and casts it back to MdBoardAddress. The expected reply type is UpgradeMdResponse.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System;
    using System.Collections.Generic;

    public class UpgradeMdMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give the RequestMessage base the values 3 and 1000, together with the
        /// reply type declared below.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(UpgradeMdResponse);

        public UpgradeMdMessage(DestinationAddress destinationAddress,
            MdBoardAddress Board)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_UPGRADE_MD, TelegramType);

            dataArray.AddByte((byte)Board);
            this.Board = Board;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public UpgradeMdMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // A byte with no named MdBoardAddress member still becomes a value, which ToString
            // prints as a number.
            Board = (MdBoardAddress)dataArray.GetByte();
        }

        public MdBoardAddress Board { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Board: {Board}";
        }
    }
}
