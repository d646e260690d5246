/*
 * Represents a log start telegram carrying an error byte and a double word item count. The sending
 * constructor writes them under MessageType.LogStart and calls CreateMessage. The receiving
 * constructor reads the same two fields back from the given bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class LogStartMessage : Message
    {
        public LogStartMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            byte error,
            uint itemCount) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.LogStart);

            // The error byte leads the payload and the item count follows, the order the receiving
            // constructor relies on.
            creator.AddByte(error);
            Error = error;
            creator.AddDoubleWord(itemCount);
            ItemCount = itemCount;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public LogStartMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            // The byte is read before the double word; the values are stored as received and
            // nothing checks that Error is one of the documented codes.
            Error = consumer.GetByte();
            ItemCount = consumer.GetDoubleWord();
        }


        /// <summary>
        /// The indication if the request was good or bad
        /// <list type="table">
        /// <item>
        /// <term>0x00</term>
        /// <description>Good</description>
        /// </item>
        /// <item>
        /// <term>OxFF</term>
        /// <description>Bad</description>
        /// </item>
        /// </list>
        /// </summary>
        public byte Error { get; private set; }


        /// <summary>
        /// The number of log items
        /// </summary>
        public uint ItemCount { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()}, " +
                   $"Error: {Error}, " +
                   $"ItemCount: {ItemCount}";
        }
    }
}
