using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ServiceRemindMessage : Message
    {
        public ServiceRemindMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint days)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.ServiceRemindMessage);
            // Days is a uint, so negative counts cannot be passed, and zero is accepted as it is.
            dac.AddDoubleWord(days);
            Days = days;
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ServiceRemindMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            Days = dac.GetDoubleWord();
        }

        public uint Days { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Days: {Days}";
        }
    }
}
