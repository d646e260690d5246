/*
 * Answers a battery reset. It uses the same MESS_BATTERY_RESET type as BatteryResetMessage but
 * marks the telegram as Response, and it carries no payload fields. The second constructor wraps
 * received bytes without decoding them, so ToString shows only the base text.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class BatteryResetResponse : Message
	{
		public BatteryResetResponse(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_BATTERY_RESET);
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Response;
			CreateMessage();
		}

		public BatteryResetResponse(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Response;
			DataBytes = dataBytes as List<byte>;
		}

		public override string ToString()
		{
			return $"{base.ToString()}";
		}
	}
}
