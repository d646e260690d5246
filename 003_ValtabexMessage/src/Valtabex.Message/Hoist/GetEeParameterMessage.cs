/*
 * Requests a stored parameter by its unsigned 16-bit number under MessageGetEeParam. The building
 * constructor encodes the number as one word and calls CreateMessage. The parsing constructor
 * reads that word back into Parameter as a Normal telegram, without calling CreateMessage.
 * GetEeParameterResponse begins its payload with the same word.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetEeParameterMessage : Message
    {
        public GetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetEeParam);

            dataArrayCreator.AddWord(parameter);
            Parameter = parameter;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public GetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            // Only the first word is read; the constructor reads nothing past it.
            Parameter = dataArrayConsumer.GetWord();
        }

        public ushort Parameter { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Parameter: {Parameter}";
        }
    }
}
