/*
 * Requests a zero calibration with an empty payload under MESS_CALIBRATE_ZERO and names
 * CalibrateZeroResponse as the expected reply. The overrides give three attempts and a 1000 ms
 * time value. The data-byte constructor only stores the received bytes, because no fields follow
 * the type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class CalibrateZeroMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(CalibrateZeroResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public CalibrateZeroMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress)
			: this(destinationAddress)
		{
			// This runs after the chained constructor has already built DataBytes and called
			// CreateMessage.
			SourceAddress = sourceAddress;
		}

		public CalibrateZeroMessage(DestinationAddress destinationAddress)
			: base(destinationAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_ZERO);
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public CalibrateZeroMessage(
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
