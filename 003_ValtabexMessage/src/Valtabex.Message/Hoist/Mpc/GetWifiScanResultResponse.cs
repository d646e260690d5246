/*
 * Answers a scan-result request with Number, Total and a WifiScanResult object. Encoding writes
 * the two bytes and then lets the WifiScanResult append its own bytes to the same
 * DataArrayCreator. Decoding reads the two bytes, then hands the same DataArrayConsumer to the
 * WifiScanResult constructor, which continues from where Total ended.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiScanResultResponse : Message
	{
		public GetWifiScanResultResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte Number, byte Total, WifiScanResult Result) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SCAN_RESULT, TelegramType);

			dataArrayCreator.AddByte(Number);
			this.Number = Number;

			dataArrayCreator.AddByte(Total);
			this.Total = Total;

			// Delegating to AddClassBytes keeps the result's layout inside WifiScanResult. A null
			// Result fails here with NullReferenceException before DataBytes is set.
			Result.AddClassBytes(dataArrayCreator);
			this.Result = Result;

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		public GetWifiScanResultResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;

			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);

			Number = dataArrayConsumer.GetByte();
			Total = dataArrayConsumer.GetByte();
			// The consumer is shared, so this must come after Number and Total have been read.
			Result = new WifiScanResult(dataArrayConsumer);
		}

		public byte Number { get; }
		public byte Total { get; }
		public WifiScanResult Result { get; }

		public override string ToString()
		{
			return base.ToString() + ", " +
				$"Number: {Number}, " +
				$"Total: {Total}, " +
					$"Result: {Result}";
		}
	}
}
