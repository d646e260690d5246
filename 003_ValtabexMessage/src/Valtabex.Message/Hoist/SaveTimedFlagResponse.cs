using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SaveTimedFlagResponse : Message
    {
        public SaveTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag, uint value)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.SaveTimedFlagMessage);
            // The byte is written first and the double word second, and the parsing constructor
            // depends on this layout.
            Flag = flag;
            dac.AddByte(Flag);
            Value = value;
            dac.AddDoubleWord(Value);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SaveTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(DataBytes);
            Flag = dac.GetByte();
            Value = dac.GetDoubleWord();
        }

        /// <summary>
        /// These are getter-only properties, so Flag and Value can be set only in the constructors.
        /// </summary>
        public byte Flag { get; }

        public uint Value { get; }

        public override string ToString()
        {
            return $"{base.ToString()}; Flag: {Flag}; Value: {Value};";
        }
    }
}
