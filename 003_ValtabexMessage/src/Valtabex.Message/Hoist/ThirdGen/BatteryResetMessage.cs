/*
 * Requests a battery reset from the destination with an empty payload under MESS_BATTERY_RESET and
 * names BatteryResetResponse as the expected reply. The overrides supply RequestMessage with three
 * attempts and a 1000 ms time value. The data-byte constructor only stores the received bytes,
 * because there are no fields to decode.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class BatteryResetMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(BatteryResetResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public BatteryResetMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress)
			: this(destinationAddress)
		{
			// This assignment runs after the chained constructor has finished, including its
			// CreateMessage call.
			SourceAddress = sourceAddress;
		}

		public BatteryResetMessage(
			DestinationAddress destinationAddress)
			: base(destinationAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_BATTERY_RESET);
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public BatteryResetMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
		}

		public override string ToString()
		{
			return $"{base.ToString()}";
		}
	}
}
