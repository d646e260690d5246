/*
 * Builds or parses the request that carries a single 32-bit unsigned value named date. Building
 * writes MESS_SET_SERVICE and the value with AddDoubleWord, keeps it in Date, marks the telegram
 * Normal and calls CreateMessage. Parsing reads the value back from received bytes with
 * GetDoubleWord. The reply type is SetServiceResponse, with 3 attempts and 1000 ms.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetServiceMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetServiceResponse); } }

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetServiceMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint date) : this(destinationAddress, date) { SourceAddress = sourceAddress; } 

        public SetServiceMessage(DestinationAddress destinationAddress, uint date) : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SERVICE);
            // date is passed as a uint, from 0 to 4294967295, unchanged, with no range or format
            // check.
            creator.AddDoubleWord(date);
            Date = date;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetServiceMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast needs a List<byte>, and any other sequence yields null.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads one double word, matching the one AddDoubleWord writes when building.
            Date = consumer.GetDoubleWord();
        }

        public uint Date { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Date: {Date}";
        }
    }
}
