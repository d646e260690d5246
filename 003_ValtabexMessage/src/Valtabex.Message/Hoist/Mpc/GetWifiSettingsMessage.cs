/*
 * A request with no fields beyond the MPC_MESSAGE_GET_WIFI_SETTINGS tag. Its overrides give
 * RequestMessage 3 attempts, 1000 ms and GetWifiSettingsResponse as the expected response type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiSettingsMessage : RequestMessage
	{
		protected override int DefaultAttempts { get { return 3; } }
		protected override int DefaultTimeMs { get { return 1000; } }
		protected override System.Type DefaultResponse { get { return typeof(GetWifiSettingsResponse); } }

		public GetWifiSettingsMessage(DestinationAddress destinationAddress) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SETTINGS, TelegramType);

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// The received bytes are stored without parsing, because this request defines no fields.
		/// </summary>
		public GetWifiSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;
			DataBytes = dataBytes as List<byte>;
		}

		/// <summary>
		/// Shows only the base text, with an empty string replacing null.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() ?? "";
		}
	}
}
