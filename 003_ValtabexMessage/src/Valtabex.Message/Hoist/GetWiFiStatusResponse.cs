/*
 * Carries the reply to a Wi-Fi status request. The building constructor stores five status fields
 * and serializes them after the Wi-Fi status subtype, and the parsing constructor reads them back
 * from received bytes in the same order. Both walk the payload sequentially, so changing a field's
 * order or width in one constructor requires the same change in the other.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class GetWiFiStatusResponse : Message
	{
		public GetWiFiStatusResponse
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				WiFiModuleCommand lastSuccessfulCommand,
				WiFiModuleCommand currentCommand,
				UInt16 lastErrorCode,
				WiFiModuleCommand expectedCommand,
				WiFiModuleType wiFiModuleType) : base(destinationAddress, sourceAddress)
		{
			var creator = new DataArrayCreator(MessageType.HOIST_PRODUCT_SPECIFIC);
			creator.AddByte((byte) ProductSpecificMessageType.MC_MESS_WIFI_STATUS);
			LastSuccessfulCommand = lastSuccessfulCommand;
			creator.AddByte((byte) LastSuccessfulCommand);
			CurrentCommand = currentCommand;
			creator.AddByte((byte) CurrentCommand);
			LastErrorCode = lastErrorCode;
			// The error code is written as a 16-bit word, so it takes two payload positions,
			// unlike the single-byte command fields around it.
			creator.AddWord(LastErrorCode);
			ExpectedCommand = expectedCommand;
			creator.AddByte((byte) ExpectedCommand);
			WiFiModuleType = wiFiModuleType;
			creator.AddByte((byte) WiFiModuleType);
			DataBytes = creator.DataBytes;
			// Only this building path calls CreateMessage; the parsing constructor keeps the
			// received bytes as they are.
			TelegramType = TelegramType.Response;
			CreateMessage();
		}

		public GetWiFiStatusResponse(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Response;
			DataBytes = dataBytes as List<byte>;
			var consumer = new DataArrayConsumer(DataBytes);
			consumer.GetByte(); // Skip message type
			// Enum casts do not validate, so an unknown byte value becomes an unnamed
			// WiFiModuleCommand and prints as a number in ToString.
			LastSuccessfulCommand = (WiFiModuleCommand) consumer.GetByte();
			CurrentCommand = (WiFiModuleCommand) consumer.GetByte();
			LastErrorCode = consumer.GetWord();
			ExpectedCommand = (WiFiModuleCommand) consumer.GetByte();
			WiFiModuleType = (WiFiModuleType) consumer.GetByte();
		}

		public WiFiModuleCommand LastSuccessfulCommand { get; }
		public WiFiModuleCommand CurrentCommand { get; }
		public UInt16 LastErrorCode { get; }
		public WiFiModuleCommand ExpectedCommand { get; }
		public WiFiModuleType WiFiModuleType { get; }

		public override string ToString()
		{
			return base.ToString()
			       + "; "
			       + $"Last successful: {LastSuccessfulCommand}; "
			       + $"Current: {CurrentCommand}; "
			       + $"Error: {LastErrorCode}; "
			       + $"Expected: {ExpectedCommand}; "
			       + $"Module type: {WiFiModuleType}";
		}
	}
}
