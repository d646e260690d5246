/*
 * Requests a load calibration by sending the reference load in grams as one unsigned 32-bit double
 * word under MESS_CALIBRATE_LOAD. It expects a CalibrateLoadResponse, with defaults of three
 * attempts and 1000 ms. The decoding constructor reads that double word back into LoadGrams.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class CalibrateLoadMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(CalibrateLoadResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public CalibrateLoadMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			uint loadGrams)
			: this(destinationAddress, loadGrams)
		{
			// This is assigned only after the chained constructor has built the payload and called
			// CreateMessage.
			SourceAddress = sourceAddress;
		}

		public CalibrateLoadMessage(
			DestinationAddress destinationAddress,
			uint loadGrams)
			: base(destinationAddress)
		{
			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_LOAD);
			dataArrayCreator.AddDoubleWord(loadGrams);
			LoadGrams = loadGrams;
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public CalibrateLoadMessage(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			// The payload holds just this one value, so a single read decodes it. For example, a
			// 2.5 kg calibration weight arrives as LoadGrams 2500.
			LoadGrams = dataArrayConsumer.GetDoubleWord();
		}

		public uint LoadGrams
		{
			get; private set;
		}

		public override string ToString()
		{
			return $"{base.ToString()}, LoadGrams: {LoadGrams}";
		}
	}
}
