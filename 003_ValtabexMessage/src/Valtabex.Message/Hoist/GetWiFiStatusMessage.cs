/*
 * Represents a Wi-Fi status request. One constructor builds an outgoing product-specific payload
 * carrying the Wi-Fi status subtype and finalizes it with CreateMessage. The other wraps already
 * received bytes without reading them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class GetWiFiStatusMessage : Message
	{
		public GetWiFiStatusMessage
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
		}

		public GetWiFiStatusMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
		{
			// The payload carries no arguments, only the product-specific type and the Wi-Fi
			// status subtype byte.
			var creator = new DataArrayCreator(MessageType.HOIST_PRODUCT_SPECIFIC);
			creator.AddByte((byte) ProductSpecificMessageType.MC_MESS_WIFI_STATUS);
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public override string ToString()
		{
			return base.ToString() + ", MESS_WIFI_STATUS";
		}
	}
}
