/*
 * Answers a MESSAGE_MESS_TM_IN request with one Value byte in a Response telegram. The building
 * constructor stores and appends the byte and calls CreateMessage. The parsing constructor reads
 * the same byte back with GetByte and leaves it raw.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TmInResponse : Message
    {
        public byte Value { get; private set; }

        public TmInResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TM_IN);

            // Assigning Value before AddByte keeps the property and payload identical.
            Value = value;
            arrayCreator.AddByte(Value);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TmInResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // The one read here matches the one byte written, and no range or meaning is checked.
            Value = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            return string.Format("{0}, Value: {1}", base.ToString(), Value);
        }
    }
}
