/*
 * Builds and parses the SC boot info response, a payload of one PowerState byte followed by one
 * ResetSources double word. The value constructor appends them to a DataArrayCreator and calls
 * CreateMessage. The byte constructor reads them back with a DataArrayConsumer in the same order.
 */
using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetBootInfoResponse : Message
	{
		public GetBootInfoResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, byte PowerState, uint ResetSources) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_BOOT_INFO, TelegramType);
			
			// The byte must precede the double word, because the parsing constructor reads them in
			// this order.
			DataArrayCreator.AddByte(PowerState);
			this.PowerState = PowerState;
			
			DataArrayCreator.AddDoubleWord(ResetSources);
			this.ResetSources = ResetSources;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetBootInfoResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			// Requires a List<byte>; any other sequence becomes null through the as cast.
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			PowerState = DataArrayConsumer.GetByte();
			ResetSources = DataArrayConsumer.GetDoubleWord();
		}
		
		public byte PowerState { get; }
		
		public uint ResetSources { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"PowerState: {PowerState}, " + $"ResetSources: {ResetSources}";
		}
	}
}
