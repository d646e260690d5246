/*
 * Builds and parses the SC hoist product info response: a 64-bit SerialNumber followed by a 32-bit
 * ProductNumber. The value constructor appends them with AddUInt64 and AddDoubleWord and calls
 * CreateMessage. The byte constructor reads them back with GetUInt64 and GetDoubleWord in the same
 * order.
 */
using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetHoistProductInfoResponse : Message
	{
		public GetHoistProductInfoResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, ulong SerialNumber, uint ProductNumber) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_HOIST_PRODUCT_INFO, TelegramType);
			
			// The serial number goes first; reversing these calls would need the same change in
			// the parsing constructor.
			DataArrayCreator.AddUInt64(SerialNumber);
			this.SerialNumber = SerialNumber;
			
			DataArrayCreator.AddDoubleWord(ProductNumber);
			this.ProductNumber = ProductNumber;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetHoistProductInfoResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			// A List<byte> must be passed, since the as cast yields null for other types.
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			SerialNumber = DataArrayConsumer.GetUInt64();
			ProductNumber = DataArrayConsumer.GetDoubleWord();
		}
		
		public ulong SerialNumber { get; }
		
		public uint ProductNumber { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"SerialNumber: {SerialNumber}, " + $"ProductNumber: {ProductNumber}";
		}
	}
}
