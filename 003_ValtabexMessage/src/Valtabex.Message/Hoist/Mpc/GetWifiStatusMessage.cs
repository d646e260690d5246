/*
 * A request with no fields beyond the MPC_MESSAGE_GET_WIFI_STATUS tag. Its overrides give
 * RequestMessage 3 attempts, 1000 ms and GetWifiStatusResponse as the response type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiStatusMessage : RequestMessage
	{
		protected override int DefaultAttempts { get { return 3; } }
		protected override int DefaultTimeMs { get { return 1000; } }
		protected override System.Type DefaultResponse { get { return typeof(GetWifiStatusResponse); } }

		public GetWifiStatusMessage(DestinationAddress destinationAddress) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_STATUS, TelegramType);

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// There are no fields to read, so the received bytes are only kept in DataBytes.
		/// </summary>
		public GetWifiStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;
			DataBytes = dataBytes as List<byte>;
		}

		/// <summary>
		/// The ?? yields an empty string when the base text is null.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() ?? "";
		}
	}
}
