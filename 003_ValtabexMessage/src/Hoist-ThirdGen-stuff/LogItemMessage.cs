/*
 * Log entry telegram with index, date, time, duration, weight and height fields. The first
 * constructor appends them after the log-item message type in a fixed order, stores each one in
 * its property, and then calls CreateMessage. The second constructor reads them back from a
 * received payload in that same order. The two sequences must therefore be changed together.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class LogItemMessage : Message
    {
	    public LogItemMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint index, uint date,
		    uint time, byte duration, uint weight, ushort height)
		    : base(destinationAddress, sourceAddress)
	    {
		    // Wire order is three 32-bit values, then one byte, then a 32-bit weight, and last a
		    // 16-bit height.
		    var dac = new DataArrayCreator(MessageType.MESS_LOG_ITEM);
		    dac.AddDoubleWord(index); Index = index;
		    dac.AddDoubleWord(date); Date = date;
		    dac.AddDoubleWord(time); Time = time;
		    dac.AddByte(duration); Duration = duration;
		    dac.AddDoubleWord(weight); Weight = weight;
		    dac.AddWord(height); Height = height;
            DataBytes = dac.DataBytes;

		    TelegramType = TelegramType.Normal;
		    CreateMessage();
		}

        public LogItemMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            // Reading any field out of order would shift every value read after it.
            var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Index = dac.GetDoubleWord();
            Date = dac.GetDoubleWord();
            Time = dac.GetDoubleWord();
            Duration = dac.GetByte();
            Weight = dac.GetDoubleWord();
            Height = dac.GetWord();
        }

        public uint Index { get; private set; }

        public uint Date { get; private set; }

        public uint Time { get; private set; }

        public byte Duration { get; private set; }

        public uint Weight { get; private set; }

        public ushort Height { get; private set; }

        public override string ToString()
        {
            // Weight is printed before Duration, which differs from their order on the wire.
            return string.Format("{0}, Index: {1}, Date: {2}, Time: {3}, Weight: {4}, Duration: {5}, Height: {6}",
                base.ToString(), Index, Date, Time, Weight, Duration, Height);
        }
    }
}
