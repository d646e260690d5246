/*
 * Requests clearing of counters with an empty payload under MESS_CLEAR_COUNTERS, expecting a
 * ClearCountersResponse. Its time value of 3000 ms is three times the 1000 ms used by the other
 * requests here, with the same three attempts. The data-byte constructor only keeps the received
 * bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class ClearCountersMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 3000;
		protected override Type DefaultResponse => typeof(ClearCountersResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public ClearCountersMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress)
			: this(destinationAddress)
		{
			// This assignment follows the chained constructor, so it happens after CreateMessage
			// has already run.
			SourceAddress = sourceAddress;
		}

		public ClearCountersMessage(
			DestinationAddress destinationAddress) :
			base(destinationAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CLEAR_COUNTERS);
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public ClearCountersMessage(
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
