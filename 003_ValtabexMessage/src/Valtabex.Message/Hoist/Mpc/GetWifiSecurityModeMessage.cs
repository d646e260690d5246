/*
 * A request with no fields beyond the MPC_MESSAGE_GET_WIFI_SECURITY_MODE tag. Its overrides supply
 * RequestMessage with 3 attempts, 1000 ms and GetWifiSecurityModeResponse as the response type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiSecurityModeMessage : RequestMessage
	{
		protected override int DefaultAttempts { get { return 3; } }
		protected override int DefaultTimeMs { get { return 1000; } }
		protected override System.Type DefaultResponse { get { return typeof(GetWifiSecurityModeResponse); } }

		public GetWifiSecurityModeMessage(DestinationAddress destinationAddress) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SECURITY_MODE, TelegramType);

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// No fields follow the message type, so the received bytes are only stored, not parsed.
		/// </summary>
		public GetWifiSecurityModeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;
			DataBytes = dataBytes as List<byte>;
		}

		/// <summary>
		/// Adds no fields of its own; the ?? replaces a null base text with an empty string.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() ?? "";
		}
	}
}
