/*
 * Represents a Normal Popup telegram with a single popup index byte. The build constructor appends
 * the index to a DataArrayCreator started with the Popup type, assigns DataBytes and TelegramType,
 * and then calls CreateMessage. The parse constructor reads the index back as the first byte
 * through a DataArrayConsumer and does not call CreateMessage.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PopupMessage : Message
    {
        public PopupMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, byte popupIndex) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Popup);
            dac.AddByte(popupIndex);
            this.PopupIndex = popupIndex;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Normal;
            this.CreateMessage();
        }
        public PopupMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.PopupIndex = dac.GetByte();
        }
        public byte PopupIndex { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, PopupIndex: {this.PopupIndex}";
        }
    }
}
