/*
 * Models the log-start telegram, a byte error code followed by a 32-bit item count in a
 * MESS_LOG_START payload. The sending constructor writes both fields, uses a normal telegram type
 * and calls CreateMessage. The parsing constructor reads the fields back in the same order from a
 * received List<byte>.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class LogStartMessage : Message
    {
	    public LogStartMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte error, uint itemCount) 
		    : base(destinationAddress, sourceAddress)
	    {
		    var dac = new DataArrayCreator(MessageType.MESS_LOG_START);
		    dac.AddByte(error); Error = error;
		    dac.AddDoubleWord(itemCount); ItemCount = itemCount;
            DataBytes = dac.DataBytes;

		    TelegramType = TelegramType.Normal;
		    CreateMessage();
		}

        public LogStartMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            // Reads one byte and then one double word, which matches the AddByte and AddDoubleWord
            // calls in the sending constructor.
            var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Error = dac.GetByte();
            ItemCount = dac.GetDoubleWord();
        }

        public byte Error { get; private set; }

        public uint ItemCount { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, Error: {1}, ItemCount: {2}",
                base.ToString(), Error, ItemCount);
        }
    }
}
