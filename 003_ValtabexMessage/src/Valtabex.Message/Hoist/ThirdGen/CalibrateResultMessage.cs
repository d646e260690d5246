/*
 * Reports one calibration measurement set: Index, StableWeightWatt, TachoInc, TachoStable, Speed
 * and Samples. Encoding and decoding share the MESS_CALIBRATE_RESULT layout of one byte, four
 * 16-bit words and one byte, in the order the properties are declared. Both constructors produce a
 * Normal telegram whose properties match its payload.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class CalibrateResultMessage : Message
	{
		public CalibrateResultMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			byte index,
			ushort stableWeightWatt,
			ushort tachoInc,
			ushort tachoStable,
			ushort speed,
			byte samples) : base(destinationAddress, sourceAddress)
		{
			// Each value is copied into its property as it is written, so the object reads the
			// same whether it is built here or decoded below.
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_RESULT);
			dataArrayCreator.AddByte(index);
			Index = index;
			dataArrayCreator.AddWord(stableWeightWatt);
			StableWeightWatt = stableWeightWatt;
			dataArrayCreator.AddWord(tachoInc);
			TachoInc = tachoInc;
			dataArrayCreator.AddWord(tachoStable);
			TachoStable = tachoStable;
			dataArrayCreator.AddWord(speed);
			Speed = speed;
			dataArrayCreator.AddByte(samples);
			Samples = samples;
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public CalibrateResultMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
			// Reads advance through the payload in call order, so reordering these six lines would
			// swap values. For example, TachoInc would then receive the stable weight watt.
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			Index = dataArrayConsumer.GetByte();
			StableWeightWatt = dataArrayConsumer.GetWord();
			TachoInc = dataArrayConsumer.GetWord();
			TachoStable = dataArrayConsumer.GetWord();
			Speed = dataArrayConsumer.GetWord();
			Samples = dataArrayConsumer.GetByte();
		}

		public byte Index {
			get;
			private set;
		}
		public ushort StableWeightWatt {
			get;
			private set;
		}
		public ushort TachoInc {
			get;
			private set;
		}
		public ushort TachoStable {
			get;
			private set;
		}
		public ushort Speed {
			get;
			private set;
		}
		public byte Samples {
			get;
			private set;
		}

		public override string ToString()
		{
			// The six fields are listed in payload order after the base text.
			return $"{base.ToString()}, Index: {Index}, StableWeightWatt: {StableWeightWatt}, TachoInc: {TachoInc}, TachoStable: {TachoStable}, Speed: {Speed}, Samples: {Samples}";
		}
	}
}
