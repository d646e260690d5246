/*
 * A request carrying one Number byte under MPC_MESSAGE_GET_WIFI_SSID. Its overrides give
 * RequestMessage 3 attempts, 1000 ms and GetWifiSsidResponse, which shares the same message type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiSsidMessage : RequestMessage
	{
		protected override int DefaultAttempts { get { return 3; } }
		protected override int DefaultTimeMs { get { return 1000; } }
		protected override System.Type DefaultResponse { get { return typeof(GetWifiSsidResponse); } }

		public GetWifiSsidMessage(DestinationAddress destinationAddress, byte Number) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SSID, TelegramType);

			// This is the only payload byte; it is also kept in the property for ToString.
			dataArrayCreator.AddByte(Number);
			this.Number = Number;

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// Parses received bytes by taking the first payload byte as Number.
		/// </summary>
		public GetWifiSsidMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = TelegramType.MpcRequest;
			DataBytes = dataBytes as List<byte>;

			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);

			Number = dataArrayConsumer.GetByte();
		}

		public byte Number { get; }

		public override string ToString()
		{
			return base.ToString() + ", " +
				$"Number: {Number}";
		}
	}
}
