/*
 * Requests the current module error from the destination with an empty payload under
 * MESS_CURRENT_MODULE_ERROR and names CurrentModuleErrorResponse as the expected reply. The
 * overrides give three attempts and a 1000 ms time value. The data-byte constructor only stores
 * the received bytes, since the request carries no fields.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class CurrentModuleErrorMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(CurrentModuleErrorResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public CurrentModuleErrorMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress)
			: this(destinationAddress)
		{
			// This is set once the chained constructor has finished building the message,
			// including its CreateMessage call.
			SourceAddress = sourceAddress;
		}

		public CurrentModuleErrorMessage(
			DestinationAddress destinationAddress)
			: base(destinationAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CURRENT_MODULE_ERROR);
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public CurrentModuleErrorMessage(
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
