/*
 * A response that declares no properties. Building writes only what DataArrayCreator holds for
 * MPC_MESSAGE_GET_WIFI_WPA_PSK and calls CreateMessage, and parsing just keeps the received bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiWpaPskResponse : Message
	{
		public GetWifiWpaPskResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_WPA_PSK, TelegramType);

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// Nothing is decoded, because this response defines no fields.
		/// </summary>
		public GetWifiWpaPskResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;
		}

		public override string ToString()
		{
			return base.ToString() ?? "";
		}
	}
}
