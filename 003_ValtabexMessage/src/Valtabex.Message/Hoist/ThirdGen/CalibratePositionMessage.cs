/*
 * Carries a position calibration result: a StopCode byte, StableWatt and MaxWatt words, a
 * TurboOnUp byte and a 32-bit ErrorMask. The first constructor encodes these in that order under
 * MESS_CALIBRATE_POSITION and builds a Normal telegram. The second constructor decodes received
 * bytes using the same order and widths.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class CalibratePositionMessage : Message
	{
		public CalibratePositionMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			byte stopCode,
			ushort stableWatt,
			ushort maxWatt,
			byte turboOnUp,
			uint errorMask) : base(destinationAddress, sourceAddress)
		{
			// The field widths are byte, word, word, byte and double word. The Get calls in the
			// decoding constructor must follow the same sequence, or every later field shifts.
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_POSITION);
			dataArrayCreator.AddByte(stopCode);
			StopCode = stopCode;
			dataArrayCreator.AddWord(stableWatt);
			StableWatt = stableWatt;
			dataArrayCreator.AddWord(maxWatt);
			MaxWatt = maxWatt;
			dataArrayCreator.AddByte(turboOnUp);
			TurboOnUp = turboOnUp;
			dataArrayCreator.AddDoubleWord(errorMask);
			ErrorMask = errorMask;
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public CalibratePositionMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			// Only a List<byte> survives this cast; any other sequence type yields null before the
			// consumer is created.
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			StopCode = dataArrayConsumer.GetByte();
			StableWatt = dataArrayConsumer.GetWord();
			MaxWatt = dataArrayConsumer.GetWord();
			TurboOnUp = dataArrayConsumer.GetByte();
			ErrorMask = dataArrayConsumer.GetDoubleWord();
		}

		public byte StopCode
		{
			get;
			private set;
		}
		public ushort StableWatt
		{
			get;
			private set;
		}
		public ushort MaxWatt
		{
			get;
			private set;
		}
		public byte TurboOnUp
		{
			get;
			private set;
		}
		public uint ErrorMask
		{
			get;
			private set;
		}

		public override string ToString()
		{
			return $"{base.ToString()}, StopCode: {StopCode}, StableWatt: {StableWatt}, MaxWatt: {MaxWatt}, TurboOnUp: {TurboOnUp}, ErrorMask: {ErrorMask}";
		}
	}
}
