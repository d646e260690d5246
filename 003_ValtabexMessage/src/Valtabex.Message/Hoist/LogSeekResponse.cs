/*
 * Represents the reply to a log seek telegram, carrying a log count and a log index as two double
 * words. The sending constructor writes them under MessageType.LogSeek with TelegramType.Response
 * and calls CreateMessage; the receiving constructor reads them back in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class LogSeekResponse : Message
    {
        public LogSeekResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint logCount,
            uint logIndex) : base(destinationAddress, sourceAddress)
        {
            // This reuses the request's MessageType.LogSeek; the Response telegram type set below
            // is what marks it as the reply.
            DataArrayCreator creator = new DataArrayCreator(MessageType.LogSeek);


            creator.AddDoubleWord(logCount);
            LogCount = logCount;
            creator.AddDoubleWord(logIndex);
            LogIndex = logIndex;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }


        public LogSeekResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // LogCount is read first and LogIndex second, as they are written; swapping the reads
            // would exchange the two values.
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            LogCount = consumer.GetDoubleWord();
            LogIndex = consumer.GetDoubleWord();
        }

        /// <summary>
        /// The number of log entries
        /// </summary>
        public uint LogCount { get; private set; }


        /// <summary>
        /// The postion of the item in the log
        /// </summary>
        public uint LogIndex { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()}, " +
                   $"LogCount: {LogCount}, " +
                   $"LogIndex: {LogIndex}";
        }
    }
}
