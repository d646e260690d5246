/*
 * Carries a board's tacho readings: a signed position and two unsigned intervals, after the board
 * address. The value constructor appends them to a DataArrayCreator in that order and calls
 * CreateMessage. The byte constructor reads them back in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdTachoStatusResponse : Message
    {
        #region Constructors
        public GetMdTachoStatusResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, MdBoardAddress Board, int TachoPositition, uint TachoInterval, uint Tacho2Interval) : base(destinationAddress, sourceAddress)
        {
			TelegramType = TelegramType.MpcResponse;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MD_TACHO_STATUS, TelegramType);
            DataArrayCreator.AddByte((byte)Board);
			this.Board = Board;
			// The position is an int written with AddSignedDoubleWord, so negative positions such
			// as -5 survive the round trip. The two unsigned intervals use the plain double-word
			// calls.
			DataArrayCreator.AddSignedDoubleWord(TachoPositition);
			this.TachoPositition = TachoPositition;
			DataArrayCreator.AddDoubleWord(TachoInterval);
			this.TachoInterval = TachoInterval;
			DataArrayCreator.AddDoubleWord(Tacho2Interval);
			this.Tacho2Interval = Tacho2Interval;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMdTachoStatusResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            this.Board = (Enums.MdBoardAddress)dataArrayConsumer.GetByte();
			// GetSignedDoubleWord must pair with the signed write above, and the two GetDoubleWord
			// reads must follow in the same interval order.
			this.TachoPositition = dataArrayConsumer.GetSignedDoubleWord();
			this.TachoInterval = dataArrayConsumer.GetDoubleWord();
			this.Tacho2Interval = dataArrayConsumer.GetDoubleWord();


        }
        #endregion

        #region Public properties
        public MdBoardAddress Board { get; }

		public int TachoPositition { get; }

		public uint TachoInterval { get; }

		public uint Tacho2Interval { get; }

		#endregion

		#region Public methods
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(Board)}: {Board}, " +
				$"{nameof(TachoPositition)}: {TachoPositition}, " +
				$"{nameof(TachoInterval)}: {TachoInterval}, " +
				$"{nameof(Tacho2Interval)}: {Tacho2Interval}";
        }
		#endregion
	}
}
