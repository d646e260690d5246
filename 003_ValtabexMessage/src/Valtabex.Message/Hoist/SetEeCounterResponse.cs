/*
 * Represents the payload-free reply to SetEeCounterMessage, built with the same MessageType as the
 * request and told apart only by TelegramType.Response.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class SetEeCounterResponse : Message
	{
		public SetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
			: base(destinationAddress, sourceAddress)
		{
			var creator = new DataArrayCreator(MessageType.SetEeCounterRequest);

			this.DataBytes = creator.DataBytes;
			this.TelegramType = TelegramType.Response;
			this.CreateMessage();
		}

		public SetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.Response;
			// Received bytes are stored unparsed, and a non-List<byte> argument leaves DataBytes
			// null.
			this.DataBytes = dataBytes as List<byte>;
		}

	}
}
