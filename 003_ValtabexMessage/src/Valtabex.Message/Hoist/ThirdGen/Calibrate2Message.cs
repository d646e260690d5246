/*
 * Sends a second-stage calibration request carrying a 16-bit Margin, a NoOfWeights byte, exactly
 * eight signed tacho positions and a one-byte Requester address. It names Calibrate2Response as
 * the expected reply, with three attempts and 1000 ms. The building constructor checks the tacho
 * count before encoding anything. The decoding constructor reads the same layout back, using a
 * fixed loop of eight signed words.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class Calibrate2Message : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(Calibrate2Response);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public Calibrate2Message(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			ushort margin,
			byte noOfWeights,
			IEnumerable<short> tachoPosition,
			SourceAddress requester)
			: this(destinationAddress, margin, noOfWeights, tachoPosition, requester)
		{
			SourceAddress = sourceAddress;
		}

		public Calibrate2Message(
			DestinationAddress destinationAddress,
			ushort margin,
			byte noOfWeights,
			IEnumerable<short> tachoPosition,
			SourceAddress requester)
			: base(destinationAddress)
		{
			// A List<short> is kept as it is; any other sequence is copied into a new list, so the
			// count checks below work on a materialised collection.
			TachoPosition = tachoPosition as List<short> ?? tachoPosition?.ToList();
			// A list of 7 or 9 positions throws here before any byte is encoded. This keeps the
			// payload in step with the fixed loop of eight reads in the decoding constructor.
			if (TachoPosition.Count() != 8)
			{
				throw new ArgumentException($"Length of tachoPosition array is {TachoPosition.Count()}, while expected length is 8");
			}

			var dataArrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_2);
			dataArrayCreator.AddWord(margin);
			Margin = margin;
			dataArrayCreator.AddByte(noOfWeights);
			NoOfWeights = noOfWeights;
			dataArrayCreator.AddSignedWordArray(tachoPosition);
			Requester = requester;
			// The Requester address travels as a single byte; the decoding constructor casts that
			// byte back to SourceAddress.
			dataArrayCreator.AddByte((byte)requester);
			DataBytes = dataArrayCreator.DataBytes;
			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public Calibrate2Message(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes)
			: base(destinationAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			Margin = dataArrayConsumer.GetWord();
			NoOfWeights = dataArrayConsumer.GetByte();
			var list = new List<short>();
			// The count is fixed at eight rather than taken from the data, matching the length
			// check in the building constructor.
			for (int i = 0; i < 8; i++)
			{
				list.Add(dataArrayConsumer.GetSignedWord());
			}
			TachoPosition = list;
			Requester = (SourceAddress)dataArrayConsumer.GetByte();
		}

		public ushort Margin
		{
			get;
			set;
		}
		public byte NoOfWeights
		{
			get;
			private set;
		}
		public IEnumerable<short> TachoPosition
		{
			get;
			private set;
		}
		public SourceAddress Requester {
			get;
			private set;
		}

		public override string ToString()
		{
			// The doubled braces print literal braces, so eight positions appear as
			// "TachoPosition: {1, 2, 3, 4, 5, 6, 7, 8}".
			var tachoPositionString = string.Join(", ", this.TachoPosition);
			return $"{base.ToString()}, Margin {Margin}, NoOfWeights: {NoOfWeights}, TachoPosition: {{{tachoPositionString}}}, Requester: {Requester}";
		}
	}
}
