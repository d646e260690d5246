/*
 * Models the log-lift request, which carries a byte duration plus word weight and length, along
 * with its retry settings for the request layer. Sending uses the destination-only constructor,
 * which writes the three fields to a MESS_LOG_LIFT payload and calls CreateMessage. The parsing
 * constructor reads the fields back in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class LogLiftMessage : RequestMessage
	{
		/// <summary>
		/// These overrides give the RequestMessage base three attempts, a time value of 1000 ms and
		/// LogLiftResponse as the expected reply type.
		/// </summary>
		protected override int DefaultAttempts => 3;
		protected override int DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(LogLiftResponse);

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
		public LogLiftMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte duration,
			ushort weight, ushort length)
			: this(destinationAddress, duration, weight, length)
		{
			// This runs after the chained constructor, which has already called CreateMessage.
			SourceAddress = sourceAddress;
		}

		public LogLiftMessage(DestinationAddress destinationAddress, byte duration, ushort weight, ushort length)
   			: base(destinationAddress)
		{
			var dac = new DataArrayCreator(MessageType.MESS_LOG_LIFT);
			dac.AddByte(duration); Duration = duration;
			dac.AddWord(weight); Weight = weight;
			dac.AddWord(length); Length = length;
            DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Normal;
			CreateMessage();
		}

        public LogLiftMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Duration = dac.GetByte();
            Weight = dac.GetWord();
            Length = dac.GetWord();
        }

        public byte Duration { get; private set; }

        public ushort Weight { get; private set; }

        public ushort Length { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, Duration: {1}, Weight: {2}, Length: {3}",
                base.ToString(), Duration, Weight, Length);
        }
    }
}
