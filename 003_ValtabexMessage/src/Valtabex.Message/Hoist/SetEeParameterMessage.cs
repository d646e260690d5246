/*
 * Builds or parses a request tagged SetEepromParameterRequest that holds a 16-bit parameter number
 * and a 16-bit value. Encoding appends both words in order to a creator seeded with that type,
 * then calls CreateMessage. Decoding reads the two words back in the same order.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetEeParameterMessage : Message
    {
        public SetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter, ushort value) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetEepromParameterRequest);

            creator.AddWord(parameter);
            this.Parameter = parameter;
            // Unlike SetEeCounterMessage, the value here is only 16 bits, so nothing above 65535
            // can be sent through this message.
            creator.AddWord(value);
            this.Value = value;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public SetEeParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            // The consumer reads from the list just stored, so its read order must match the order
            // the encoding constructor appends in.
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.Parameter = consumer.GetWord();
            this.Value = consumer.GetWord();
        }


        public ushort Parameter { get; private set; }

        public ushort Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Parameter: {this.Parameter}, Value: {this.Value}";
        }

    }
}
