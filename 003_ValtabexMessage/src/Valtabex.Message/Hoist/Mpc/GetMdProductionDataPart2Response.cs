/*
 * Carries the second part of a board's production data: the board address, a 64-bit EAN number,
 * and four 16-bit BOM and PCB version numbers. The value constructor appends them in that order to
 * a DataArrayCreator and calls CreateMessage. The byte constructor reads them back in the same
 * order with DataArrayConsumer. This field order is the wire format, so both constructors must
 * keep it in step.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdProductionDataPart2Response : Message
    {
        #region Constructors
        public GetMdProductionDataPart2Response(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, MdBoardAddress Board, ulong EanNumber, ushort BomMajorVersion, ushort BomMinorVersion, ushort PcbMajorVersion, ushort PcbMinorVersion) : base(destinationAddress, sourceAddress)
        {
			TelegramType = TelegramType.MpcResponse;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MD_PRODUCTION_DATA_PART_2, TelegramType);
            DataArrayCreator.AddByte((byte)Board);
			this.Board = Board;
			// EanNumber is held as a ulong, a number rather than text, so leading zeros are not
			// kept.
			DataArrayCreator.AddUInt64(EanNumber);
			this.EanNumber = EanNumber;
			// Versions are stored as separate major and minor words, each 0 to 65535. For example,
			// major 2 and minor 10 appear as two numbers, 2 and 10, not as one version string.
			DataArrayCreator.AddWord(BomMajorVersion);
			this.BomMajorVersion = BomMajorVersion;
			DataArrayCreator.AddWord(BomMinorVersion);
			this.BomMinorVersion = BomMinorVersion;
			DataArrayCreator.AddWord(PcbMajorVersion);
			this.PcbMajorVersion = PcbMajorVersion;
			DataArrayCreator.AddWord(PcbMinorVersion);
			this.PcbMinorVersion = PcbMinorVersion;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMdProductionDataPart2Response(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            this.Board = (Enums.MdBoardAddress)dataArrayConsumer.GetByte();
			this.EanNumber = dataArrayConsumer.GetUInt64();
			// The four words must be read in the write order: BOM major, BOM minor, PCB major, PCB
			// minor. All of them are ushort, so a swap still compiles but mislabels the values.
			this.BomMajorVersion = dataArrayConsumer.GetWord();
			this.BomMinorVersion = dataArrayConsumer.GetWord();
			this.PcbMajorVersion = dataArrayConsumer.GetWord();
			this.PcbMinorVersion = dataArrayConsumer.GetWord();


        }
        #endregion

        #region Public properties
        public MdBoardAddress Board { get; }

		public ulong EanNumber { get; }

		public ushort BomMajorVersion { get; }

		public ushort BomMinorVersion { get; }

		public ushort PcbMajorVersion { get; }

		public ushort PcbMinorVersion { get; }

		#endregion

		#region Public methods
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(Board)}: {Board}, " +
				$"{nameof(EanNumber)}: {EanNumber}, " +
				$"{nameof(BomMajorVersion)}: {BomMajorVersion}, " +
				$"{nameof(BomMinorVersion)}: {BomMinorVersion}, " +
				$"{nameof(PcbMajorVersion)}: {PcbMajorVersion}, " +
				$"{nameof(PcbMinorVersion)}: {PcbMinorVersion}";
        }
		#endregion
	}
}
