/*
 * Models the log-seek request, which carries one 32-bit index in a MESS_LOG_SEEK payload and
 * expects a LogSeekResponse, using three attempts and a 1000 ms time value for the request layer.
 * The destination-only constructor builds the message and calls CreateMessage. The parsing
 * constructor reads the index back.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class LogSeekMessage : RequestMessage
	{
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(LogSeekResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public LogSeekMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint index) :
			this(destinationAddress, index)
		{
			// This is assigned after the chained constructor has already called CreateMessage.
			SourceAddress = sourceAddress;
		}

		public LogSeekMessage(DestinationAddress destinationAddress, uint index)
			: base(destinationAddress)
		{
			var dac = new DataArrayCreator(MessageType.MESS_LOG_SEEK);
			dac.AddDoubleWord(index); Index = index;
			DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

		public LogSeekMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes)
			: base(destinationAddress)
		{
			TelegramType = TelegramType.Normal;
			DataBytes = dataBytes as List<byte>;

			var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
			// Reads the single double word that AddDoubleWord wrote in the sending constructor.
			Index = dac.GetDoubleWord();
		}

		public uint Index { get; private set; }

		public override string ToString()
		{
			return string.Format("{0}, Index: {1}",
				base.ToString(), Index);
		}
	}
}
