/*
 * Represents the reply to a set-scale-id request, either decoded from a received payload or built
 * for sending. The payload holds Id as a word followed by a ScaleChangeResult as one byte. Both
 * constructors keep that order, so the output of one parses correctly in the other.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScaleIdResponse : Message
    {
        public SetScaleIdResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Fields are read in the order the building constructor writes them, the word first
            // and then the result byte.
            Id = consumer.GetWord();
            Result = (ScaleChangeResult)consumer.GetByte();
        }

        public SetScaleIdResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ushort capacityKg,
            ScaleChangeResult result)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SCALE_ID);

            // capacityKg is stored unchanged as Id and encoded as a word.
            Id = capacityKg;
            creator.AddWord(Id);

            Result = result;
            creator.AddByte((byte)Result);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public ushort Id
        {
            get;
        }

        public ScaleChangeResult Result { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} Id: {Id}, Result: {Result}";
        }
    }
}
