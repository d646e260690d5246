/*
 * Builds the SC request for hoist product info, whose payload is only
 * SC_MESSAGE_GET_HOIST_PRODUCT_INFO, and names GetHoistProductInfoResponse as the class that
 * parses the serial and product numbers in the reply.
 */
using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetHoistProductInfoMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		
		protected override Type DefaultResponse => typeof(GetHoistProductInfoResponse);

		public GetHoistProductInfoMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress) : base(destinationAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScRequest;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_HOIST_PRODUCT_INFO, TelegramType);
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		/// <summary>
		/// Keeps the received payload as is, with nothing to parse after the message type.
		/// </summary>
		public GetHoistProductInfoMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScRequest;
			
			DataBytes = dataBytes as List<byte>;
		}

		public override String ToString()
		{
			// Returns an empty string when the base returns null.
			return base.ToString() ?? "";
		}
	}
}
