/*
 * Models the installation-info response, a fixed sequence of byte and word fields that can be
 * built for sending or parsed from received bytes. The sending constructor writes the twelve
 * fields to a MESS_INSTALLATION_INFO payload, copies them into properties, sets the response
 * telegram type and calls CreateMessage. The parsing constructor reads them back in the identical
 * order. ToString lists OctimeSpool last, which is not its position in the payload.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class InstallationInfoResponse : Message
	{
		public InstallationInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte failCode, byte calState, byte instMode, ushort stableWatt, byte swTimeStart, byte ocTimeStart, ushort swTimeSpool, ushort ocTimeSpool, byte swOcTime, ushort instWatt, byte swGone, ushort switchWatt)
			: base(destinationAddress, sourceAddress)
		{
			// The payload layout is three bytes, a word, two bytes, two words, a byte, a word, a
			// byte and a word. Changing any field's width or position here needs the same change
			// in the parsing constructor.
			var dac = new DataArrayCreator(MessageType.MESS_INSTALLATION_INFO);
			dac.AddByte(failCode); FailCode = failCode;
			dac.AddByte(calState); CalState = calState;
			dac.AddByte(instMode); InstMode = instMode;
			dac.AddWord(stableWatt); StableWatt = stableWatt;
			dac.AddByte(swTimeStart); SwTimeStart = swTimeStart;
			dac.AddByte(ocTimeStart); OcTimeStart = ocTimeStart;
			dac.AddWord(swTimeSpool); SwTimeSpool = swTimeSpool;
			dac.AddWord(ocTimeSpool); OctimeSpool = ocTimeSpool;
			dac.AddByte(swOcTime); SwOcTime = swOcTime;
			dac.AddWord(instWatt); InstWatt = instWatt;
			dac.AddByte(swGone); SwGone = swGone;
			dac.AddWord(switchWatt); SwitchWatt = switchWatt;
			DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Response;
			CreateMessage();
		}

		public InstallationInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
			: base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Response;
			// A List<byte> is required, because the as-cast returns null for any other sequence.
			DataBytes = dataBytes as List<byte>;

			// Each GetByte or GetWord call advances through the payload, so the width of each read
			// must match the AddByte or AddWord used for that field.
			var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			FailCode = dac.GetByte();
			CalState = dac.GetByte();
			InstMode = dac.GetByte();
			StableWatt = dac.GetWord();
			SwTimeStart = dac.GetByte();
			OcTimeStart = dac.GetByte();
			SwTimeSpool = dac.GetWord();
			OctimeSpool = dac.GetWord();
			SwOcTime = dac.GetByte();
			InstWatt = dac.GetWord();
			SwGone = dac.GetByte();
			SwitchWatt = dac.GetWord();
		}

		public byte FailCode { get; private set; }

		public byte CalState { get; private set; }

		public byte InstMode { get; private set; }

		public ushort StableWatt { get; private set; }

		public byte SwTimeStart { get; private set; }

		public byte OcTimeStart { get; private set; }
		
		public ushort SwTimeSpool { get; private set; }

		public ushort OctimeSpool { get; private set; }

		public byte SwOcTime { get; private set; }

		public ushort InstWatt { get; private set; }

		public byte SwGone { get; private set; }

		public ushort SwitchWatt { get; private set; }

		public override string ToString()
		{
			return
				$"{base.ToString()}, FailCode: {FailCode}, CalState: {CalState}, InstMode: {InstMode}, StableWatt: {StableWatt}, SwTimeStart: {SwTimeStart}, OcTimeStart: {OcTimeStart}, SwTimeSpool: {SwTimeSpool}, SwOcTime: {SwOcTime}, InstWatt: {InstWatt}, SwGone: {SwGone}, SwitchWatt: {SwitchWatt}, OctimeSpool: {OctimeSpool}";
		}
	}
}
