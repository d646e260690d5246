/*
 * Represents a Normal Position telegram with no fields past the message type. The build
 * constructor creates a payload holding only the Position type, sets the telegram type, and calls
 * CreateMessage. The parse constructor keeps the received bytes as DataBytes and does not read
 * from them.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PositionMessage : Message
    {
        public PositionMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Position);
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Normal;
            this.CreateMessage();
        }
        public PositionMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
        }
    }
}
