/*
 * Builds or parses the request that carries two 32-bit values, date then time. Building writes
 * MESS_SET_TIME and both values with AddDoubleWord, marks the telegram Normal and calls
 * CreateMessage. Parsing reads them back with GetDoubleWord in the same order. SetTimeResponse is
 * the expected reply type, with 3 attempts and 1000 ms.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetTimeMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetTimeResponse); } }

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint date, uint time) : this(destinationAddress, date, time) { SourceAddress = sourceAddress; }

        /// <summary>
        /// Neither value is checked, so any uint is accepted as given.
        /// </summary>
        public SetTimeMessage(DestinationAddress destinationAddress, uint date, uint time) : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_TIME);
            // The order is date then time, and the parsing constructor reads them in this order,
            // so the two must stay the same.
            creator.AddDoubleWord(date);
            Date = date;
            creator.AddDoubleWord(time);
            Time = time;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // Only a List<byte> survives the as cast.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Date = consumer.GetDoubleWord();
            // Reads the second double word as Time, after Date.
            Time = consumer.GetDoubleWord();
        }

        public uint Date { get; private set; }
        public uint Time { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Date: {Date}, Time: {Time}";
        }
    }
}
