/*
 * Models the reply to a log-seek request as two 32-bit values, a log count followed by a log
 * index. The sending constructor writes both as double words to a MESS_LOG_SEEK payload, using the
 * same message type as the request, and calls CreateMessage. The parsing constructor reads them
 * back in that order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
	public class LogSeekResponse : Message
	{
		public LogSeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint logCount,
			uint logIndex)
			: base(destinationAddress, sourceAddress)
		{
			var dac = new DataArrayCreator(MessageType.MESS_LOG_SEEK);
			dac.AddDoubleWord(logCount); LogCount = logCount;
			dac.AddDoubleWord(logIndex); LogIndex = logIndex;
            DataBytes = dac.DataBytes;

			TelegramType = TelegramType.Response;
			CreateMessage();
		}

        public LogSeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            // The count is read before the index, so changing the order on one side without the
            // other would swap the two values.
            var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            LogCount = dac.GetDoubleWord();
            LogIndex = dac.GetDoubleWord();
        }

		public uint LogCount { get; private set; }
		
        public uint LogIndex { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, LogCount: {1}, LogIndex: {2}",
                base.ToString(), LogCount, LogIndex);
        }
    }
}
