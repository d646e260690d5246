/*
 * Builds and parses the MESS_SERVICE_LOG_INFO response, which carries one double-word CurrentIndex
 * in reply to ServiceLogInfoMessage. The value constructor encodes the index and calls
 * CreateMessage. The byte constructor reads it back from received data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ServiceLogInfoResponse : Message
    {
        public ServiceLogInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint currentIndex)
            : base(destinationAddress, sourceAddress)
        {
            // CurrentIndex is the only data field, written as a double word so the byte
            // constructor can read it back with one GetDoubleWord.
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SERVICE_LOG_INFO);
            creator.AddDoubleWord(currentIndex);
            CurrentIndex = currentIndex;
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ServiceLogInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads only the first double word; this constructor reads no bytes after it.
            CurrentIndex = consumer.GetDoubleWord();
        }

        public uint CurrentIndex { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, CurrentIndex: {CurrentIndex}";
        }
    }
}
