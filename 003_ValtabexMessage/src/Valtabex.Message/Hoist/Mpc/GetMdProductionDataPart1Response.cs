/*
 * Carries the first part of a board's production data: the board address, a 32-bit production
 * timestamp, and 64-bit serial and batch numbers. The value constructor appends them to a
 * DataArrayCreator in that order and calls CreateMessage. The byte constructor reads them back in
 * the same order through DataArrayConsumer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdProductionDataPart1Response : Message
    {
        #region Constructors
        public GetMdProductionDataPart1Response(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, MdBoardAddress Board, uint ProductionTimestamp, ulong SerialNumber, ulong BatchNumber) : base(destinationAddress, sourceAddress)
        {
			TelegramType = TelegramType.MpcResponse;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_1, TelegramType);
            DataArrayCreator.AddByte((byte)Board);
			this.Board = Board;
			// ProductionTimestamp is a uint written as a double word. This class keeps the raw
			// number and does not convert it to a date.
			DataArrayCreator.AddDoubleWord(ProductionTimestamp);
			this.ProductionTimestamp = ProductionTimestamp;
			DataArrayCreator.AddUInt64(SerialNumber);
			this.SerialNumber = SerialNumber;
			DataArrayCreator.AddUInt64(BatchNumber);
			this.BatchNumber = BatchNumber;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMdProductionDataPart1Response(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The reads follow the write order: byte, double word, UInt64, UInt64. Reordering
            // either side misaligns the fields; for example, swapping the serial and batch reads
            // would silently exchange the two values, since both are ulong.
            this.Board = (Enums.MdBoardAddress)dataArrayConsumer.GetByte();
			this.ProductionTimestamp = dataArrayConsumer.GetDoubleWord();
			this.SerialNumber = dataArrayConsumer.GetUInt64();
			this.BatchNumber = dataArrayConsumer.GetUInt64();


        }
        #endregion

        #region Public properties
        public MdBoardAddress Board { get; }

		public uint ProductionTimestamp { get; }

		public ulong SerialNumber { get; }

		public ulong BatchNumber { get; }

		#endregion

		#region Public methods
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(Board)}: {Board}, " +
				$"{nameof(ProductionTimestamp)}: {ProductionTimestamp}, " +
				$"{nameof(SerialNumber)}: {SerialNumber}, " +
				$"{nameof(BatchNumber)}: {BatchNumber}";
        }
		#endregion
	}
}
