/*
 * Represents an identify request whose payload is a single token-count byte under the identify
 * request message type. One constructor builds and finalizes the request, and the other reads the
 * count back from received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class IdentifyMessage : Message
	{
		public IdentifyMessage
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				byte tokenCount) : base(destinationAddress, sourceAddress)
		{
			var creator = new DataArrayCreator(MessageType.HOIST_IDENTIFY_REQ);
			creator.AddByte(tokenCount);
			TokenCount = tokenCount;
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public IdentifyMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
			var consumer = new DataArrayConsumer(DataBytes);
			// Parsing requires DataBytes to be a List<byte>, because the as-cast gives null for
			// any other sequence before the consumer is created.
			TokenCount = consumer.GetByte();
		}

		public byte TokenCount { get; private set; }

		public override string ToString()
		{
			return $"{base.ToString()}, TokenCount: {TokenCount}";
		}
	}
}
