/*
 * Carries installation diagnostics as twelve mixed-width fields. The building constructor writes
 * them under the installation-info request message type, using AddByte or AddWord to match each
 * field's type, and the parsing constructor reads them back with the matching GetByte or GetWord
 * calls. The two constructors share no field list, so the byte and word sequence must be kept
 * identical in both by hand.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class InstallationInfoResponse : Message
	{
		public InstallationInfoResponse
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				byte failCode,
				byte calState,
				byte instMode,
				UInt16 stableWatt,
				byte swTimeStart,
				byte ocTimeStart,
				UInt16 swTimeSpool,
				UInt16 ocTimeSpool,
				byte swOcTime,
				UInt16 instWatt,
				byte swGone,
				UInt16 switchWatt) : base(destinationAddress, sourceAddress)
		{
			// This response reuses the HOIST_INST_INFO_REQ message type; TelegramType.Response set
			// below distinguishes it from the request.
			var creator = new DataArrayCreator(MessageType.HOIST_INST_INFO_REQ);
			creator.AddByte(failCode);
			FailCode = failCode;
			creator.AddByte(calState);
			CalState = calState;
			creator.AddByte(instMode);
			InstMode = instMode;
			// StableWatt and the other UInt16 fields take two payload positions each, so the
			// layout is 7 byte fields and 5 word fields, or 17 bytes of field data in total.
			creator.AddWord(stableWatt);
			StableWatt = stableWatt;
			creator.AddByte(swTimeStart);
			SwTimeStart = swTimeStart;
			creator.AddByte(ocTimeStart);
			OcTimeStart = ocTimeStart;
			creator.AddWord(swTimeSpool);
			SwTimeSpool = swTimeSpool;
			creator.AddWord(ocTimeSpool);
			OctimeSpool = ocTimeSpool;
			creator.AddByte(swOcTime);
			SwOcTime = swOcTime;
			creator.AddWord(instWatt);
			InstWatt = instWatt;
			creator.AddByte(swGone);
			SwGone = swGone;
			creator.AddWord(switchWatt);
			SwitchWatt = switchWatt;
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Response;
			CreateMessage();
		}

		public InstallationInfoResponse(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Response;
			DataBytes = dataBytes as List<byte>;
			var consumer = new DataArrayConsumer(DataBytes);
			// Field order mirrors the building constructor exactly; a byte read where a word was
			// written would shift every later field by one position.
			FailCode = consumer.GetByte();
			CalState = consumer.GetByte();
			InstMode = consumer.GetByte();
			StableWatt = consumer.GetWord();
			SwTimeStart = consumer.GetByte();
			OcTimeStart = consumer.GetByte();
			SwTimeSpool = consumer.GetWord();
			OctimeSpool = consumer.GetWord();
			SwOcTime = consumer.GetByte();
			InstWatt = consumer.GetWord();
			SwGone = consumer.GetByte();
			SwitchWatt = consumer.GetWord();
		}

		public byte FailCode { get; private set; }
		public byte CalState { get; private set; }
		public byte InstMode { get; private set; }
		public UInt16 StableWatt { get; private set; }
		public byte SwTimeStart { get; private set; }
		public byte OcTimeStart { get; private set; }
		public UInt16 SwTimeSpool { get; private set; }
		public UInt16 OctimeSpool { get; private set; }
		public byte SwOcTime { get; private set; }
		public UInt16 InstWatt { get; private set; }
		public byte SwGone { get; private set; }
		public UInt16 SwitchWatt { get; private set; }

		public override string ToString()
		{
			// The text lists OctimeSpool last, not in payload order.
			return $"{base.ToString()}, FailCode: {FailCode}, CalState: {CalState}, " +
			       $"InstMode: {InstMode}, StableWatt: {StableWatt}, SwTimeStart: {SwTimeStart}, " +
			       $"OcTimeStart: {OcTimeStart}, SwTimeSpool: {SwTimeSpool}, SwOcTime: {SwOcTime}, " +
			       $"InstWatt: {InstWatt}, SwGone: {SwGone}, SwitchWatt: {SwitchWatt}, " +
			       $"OctimeSpool: {OctimeSpool}";
		}
	}
}
