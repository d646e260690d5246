/*
 * Requests a log event under MessageLogEvent as a Normal telegram, described by a one-byte Flag
 * and a 32-bit Index. Building encodes the byte, then the double word, and calls CreateMessage.
 * Parsing calls GetByte and then GetDoubleWord in that order, so the two sides must keep the same
 * field sequence. GetLogResponse carries no fields of its own.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetLogMessage : Message
    {
        public GetLogMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag, uint index)
            : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageLogEvent);

            dataArrayCreator.AddByte(flag);
            Flag = flag;

            dataArrayCreator.AddDoubleWord(index);
            Index = index;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Like every parsing constructor in these message classes, this one only decodes the
        /// payload and never calls CreateMessage.
        /// </summary>
        public GetLogMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            Flag = dataArrayConsumer.GetByte();
            Index = dataArrayConsumer.GetDoubleWord();
        }

        public byte Flag { get; private set; }
        public uint Index { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Flag: {Flag}, Index: {Index}";
        }
    }
}
