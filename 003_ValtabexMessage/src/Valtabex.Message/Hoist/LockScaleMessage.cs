/*
 * Represents a scale lock/unlock command that carries no fields beyond its message type. One
 * constructor builds and finalizes it, and the other only keeps received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class LockScaleMessage : Message
	{
		public LockScaleMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
		}

		public LockScaleMessage
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
		{
			var creator = new DataArrayCreator(MessageType.HOIST_SCALE_LOCK_UNLOCK);
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public override string ToString()
		{
			// Falls back to an empty string if the base text is null.
			return base.ToString() ?? "";
		}
	}
}
