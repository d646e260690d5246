/*
 * Answers a security-mode request with one WifiSecurityMode value encoded as a single byte.
 * Building writes that byte and calls CreateMessage, and parsing casts the first payload byte back
 * to the enum.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiSecurityModeResponse : Message
	{
		public GetWifiSecurityModeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiSecurityMode Mode) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SECURITY_MODE, TelegramType);

			// The mode travels as one byte. A received byte that matches no named WifiSecurityMode
			// member still converts, and ToString then shows it as a number.
			dataArrayCreator.AddByte((byte)Mode);
			this.Mode = Mode;

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		public GetWifiSecurityModeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;

			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);

			Mode = (WifiSecurityMode)dataArrayConsumer.GetByte();
		}

		public WifiSecurityMode Mode { get; }

		public override string ToString()
		{
			return base.ToString() + ", " +
				$"Mode: {Mode}";
		}
	}
}
