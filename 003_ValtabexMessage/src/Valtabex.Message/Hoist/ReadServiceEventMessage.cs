/*
 * Represents a Normal ReadServiceEvent telegram that carries one unsigned 32-bit index. The build
 * constructor appends the index as a double word to a DataArrayCreator started with the
 * ReadServiceEvent type and calls CreateMessage. The parse constructor reads the index back from
 * the start of the received data with GetDoubleWord.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class ReadServiceEventMessage : Message
    {
        public ReadServiceEventMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, uint index) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.ReadServiceEvent);
            // The unsigned double-word form matches the uint property and the GetDoubleWord read
            // in the parse constructor.
            dac.AddDoubleWord(index);
            this.Index = index;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Normal;
            this.CreateMessage();
        }
        public ReadServiceEventMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.Index = dac.GetDoubleWord();
        }
        public uint Index { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, Index: {this.Index}";
        }
    }
}
