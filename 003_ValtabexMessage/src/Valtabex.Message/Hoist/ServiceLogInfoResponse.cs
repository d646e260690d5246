using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ServiceLogInfoResponse : Message
    {
        public ServiceLogInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint currentIndex)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.ServiceLogInfoMessage);
            dac.AddDoubleWord(currentIndex);
            CurrentIndex = currentIndex;
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ServiceLogInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            // The index is the only field, so it is read first, just as the other constructor
            // wrote it first.
            CurrentIndex = dac.GetDoubleWord();
        }

        public uint CurrentIndex { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, CurrentIndex: {CurrentIndex}";
        }
    }
}
