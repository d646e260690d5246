/*
 * Carries the second part of the MPC production data: a 64-bit EAN number followed by four ushort
 * version numbers for BOM and PCB. The encoding constructor appends these values through
 * DataArrayCreator and then calls CreateMessage. The decoding constructor reads them back with
 * DataArrayConsumer. Both paths use the same order: EAN, BOM major, BOM minor, PCB major, PCB
 * minor.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetMpcProductionDataPart2Response : Message
	{
		public GetMpcProductionDataPart2Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, ulong EanNumber, ushort BomMajorVersion, ushort BomMinorVersion, ushort PcbMajorVersion, ushort PcbMinorVersion) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_2, TelegramType);
			// The EAN is written first as a ulong, and the four ushort versions follow it.
			dataArrayCreator.AddUInt64(EanNumber);
			this.EanNumber = EanNumber;
			// The BOM major and minor are written before the PCB major and minor. The decoder
			// depends on this exact sequence to assign each word to the right property.
			dataArrayCreator.AddWord(BomMajorVersion);
			this.BomMajorVersion = BomMajorVersion;
			dataArrayCreator.AddWord(BomMinorVersion);
			this.BomMinorVersion = BomMinorVersion;
			dataArrayCreator.AddWord(PcbMajorVersion);
			this.PcbMajorVersion = PcbMajorVersion;
			dataArrayCreator.AddWord(PcbMinorVersion);
			this.PcbMinorVersion = PcbMinorVersion;
			DataBytes = dataArrayCreator.DataBytes;
			// Builds the message only once all five fields are in DataBytes.
			CreateMessage();
		}
		
		public GetMpcProductionDataPart2Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// The caller must pass a List<byte>, because any other sequence type makes this
			// as-cast produce null.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// The reads mirror the writes above. For example, the third GetWord always lands in
			// BomMinorVersion's place only because PcbMajorVersion is written after it.
			EanNumber = dataArrayConsumer.GetUInt64();
			BomMajorVersion = dataArrayConsumer.GetWord();
			BomMinorVersion = dataArrayConsumer.GetWord();
			PcbMajorVersion = dataArrayConsumer.GetWord();
			PcbMinorVersion = dataArrayConsumer.GetWord();
		}

			public ulong EanNumber { get; }

			public ushort BomMajorVersion { get; }

			public ushort BomMinorVersion { get; }

			public ushort PcbMajorVersion { get; }

			public ushort PcbMinorVersion { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"EanNumber: {EanNumber}, " +
					$"BomMajorVersion: {BomMajorVersion}, " +
					$"BomMinorVersion: {BomMinorVersion}, " +
					$"PcbMajorVersion: {PcbMajorVersion}, " +
					$"PcbMinorVersion: {PcbMinorVersion}";
		}
	}
}
