/*
 * Builds or parses the MPC request for the first part of a board's production data, with
 * GetMdProductionDataPart1Response named as the reply. Its payload is only the board address byte.
 * The sending constructor writes that byte and calls CreateMessage, and the receiving constructor
 * reads it back.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdProductionDataPart1Message : RequestMessage
    {
        #region Public constants

		#endregion

		#region Constructors

        /// <summary>
        /// The per-type retry count and time in milliseconds that the RequestMessage base uses for
        /// this request.
        /// </summary>
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }
        /// <summary>
        /// Ties this request to its own reply type; Part 2 uses a separate request and reply pair.
        /// </summary>
        protected override Type DefaultResponse => typeof(GetMdProductionDataPart1Response);

        public GetMdProductionDataPart1Message(Enums.DestinationAddress destinationAddress, MdBoardAddress Board) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_1, TelegramType);
            DataArrayCreator.AddByte((byte)Board);
			this.Board = Board;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMdProductionDataPart1Message(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The board byte is cast to MdBoardAddress without a range check.
            this.Board = (MdBoardAddress)dataArrayConsumer.GetByte();


        }

		#endregion

		#region Public properties
        public MdBoardAddress Board { get; }


		#endregion

		#region Public methods
        public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(Board)}: {Board}";
        }
		#endregion
	}
}
