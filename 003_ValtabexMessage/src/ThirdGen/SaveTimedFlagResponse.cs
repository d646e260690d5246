/*
 * Builds and parses the MESS_SAVE_TIMED_FLAG response, which has the same layout as the request:
 * one flag byte, then a double-word value. The value constructor encodes both fields and finishes
 * the telegram with CreateMessage. The byte constructor only decodes the two fields.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SaveTimedFlagResponse : Message
    {
        public SaveTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag, uint value)
            :base(destinationAddress, sourceAddress)
        {
            // Uses the same message type and field layout as SaveTimedFlagMessage; only the
            // TelegramType set below differs from that request.
            var creator = new DataArrayCreator(MessageType.MESS_SAVE_TIMED_FLAG);
            Flag = flag;
            creator.AddByte(Flag);
            Value = value;
            creator.AddDoubleWord(Value);
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SaveTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Decoded in write order: the flag byte first, then the value.
            Flag = consumer.GetByte();
            Value = consumer.GetDoubleWord();
        }

        public byte Flag { get; }
        public uint Value { get; }

        public override string ToString()
        {
            return $"{base.ToString()}; Flag: {Flag}; Value: {Value};";
        }
    }
}
