/*
 * Represents an installation-info request carrying one test-number byte. The building constructor
 * writes it under the installation-info request type and calls CreateMessage. The parsing
 * constructor recovers it from received bytes without calling CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class InstallationInfoMessage : Message
	{
		public InstallationInfoMessage
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				byte testNumber) : base(destinationAddress, sourceAddress)
		{
			var creator = new DataArrayCreator(MessageType.HOIST_INST_INFO_REQ);
			creator.AddByte(testNumber);
			TestNumber = testNumber;
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public InstallationInfoMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
			var consumer = new DataArrayConsumer(DataBytes);
			// TestNumber is taken from the first byte the consumer returns, so it must be the
			// first payload byte the sender wrote.
			TestNumber = consumer.GetByte();
		}

		public byte TestNumber { get; private set; }

		public override string ToString()
		{
			return $"{base.ToString()}, TestNumber: {TestNumber}";
		}
	}
}
