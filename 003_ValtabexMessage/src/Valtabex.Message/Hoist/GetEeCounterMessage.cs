/*
 * Requests one counter by its unsigned 16-bit Parameter number under MessageGetEeCounter. The
 * building constructor encodes that word and calls CreateMessage. The parsing constructor recovers
 * Parameter from received bytes as a Normal telegram. GetEeCounterResponse writes the same
 * Parameter word first, so both payloads begin alike.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetEeCounterMessage : Message
    {
        public GetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetEeCounter);

            dataArrayCreator.AddWord(parameter);
            Parameter = parameter;

            DataBytes = dataArrayCreator.DataBytes;

            // Called only after TelegramType and DataBytes have both been assigned, which matches
            // the order in the sibling building constructors.
            CreateMessage();
        }

        public GetEeCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            Parameter = dataArrayConsumer.GetWord();
        }

        public ushort Parameter { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Parameter: {Parameter}";
        }
    }
}
