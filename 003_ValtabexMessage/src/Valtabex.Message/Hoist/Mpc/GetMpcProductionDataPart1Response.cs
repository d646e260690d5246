/*
 * Carries the first part of the MPC production data: a uint timestamp and two ulong identifiers.
 * One constructor encodes caller values through DataArrayCreator and then calls CreateMessage. The
 * other decodes a received payload through DataArrayConsumer. Both constructors share the field
 * order timestamp, serial number, batch number.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetMpcProductionDataPart1Response : Message
	{
		public GetMpcProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint ProductionTimestamp, ulong SerialNumber, ulong BatchNumber) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_PRODUCTION_DATA_PART_1, TelegramType);
			// The field order here is timestamp, serial number, batch number, and the consumer
			// below reads the fields back in that same sequence.
			dataArrayCreator.AddDoubleWord(ProductionTimestamp);
			this.ProductionTimestamp = ProductionTimestamp;
			dataArrayCreator.AddUInt64(SerialNumber);
			this.SerialNumber = SerialNumber;
			dataArrayCreator.AddUInt64(BatchNumber);
			this.BatchNumber = BatchNumber;
			DataBytes = dataArrayCreator.DataBytes;
			// DataBytes has to be set before CreateMessage so that the message is built from the
			// finished payload.
			CreateMessage();
		}
		
		public GetMpcProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			// Requires a List<byte>, because the as-cast gives null for other IEnumerable types.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			// Each getter moves forward through the payload, so swapping two reads would give one
			// field the bytes meant for another.
			ProductionTimestamp = dataArrayConsumer.GetDoubleWord();
			SerialNumber = dataArrayConsumer.GetUInt64();
			BatchNumber = dataArrayConsumer.GetUInt64();
		}

			public uint ProductionTimestamp { get; }

			public ulong SerialNumber { get; }

			public ulong BatchNumber { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"ProductionTimestamp: {ProductionTimestamp}, " +
					$"SerialNumber: {SerialNumber}, " +
					$"BatchNumber: {BatchNumber}";
		}
	}
}
