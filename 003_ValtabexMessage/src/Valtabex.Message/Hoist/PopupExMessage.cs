/*
 * Represents a Normal Popup_Ex telegram that carries a popup index, an address and an error code.
 * One constructor builds an outgoing message: it appends the three fields to a DataArrayCreator
 * started with the Popup_Ex type, sets DataBytes and TelegramType, and then calls CreateMessage.
 * The other constructor wraps received bytes and reads the same fields back with a
 * DataArrayConsumer, without calling CreateMessage. ToString adds the three values to the base
 * text.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PopupExMessage : Message
    {
        public PopupExMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, byte popupIndex, byte address, ushort errorCode) : base(destinationAddress, sourceAddress)
        {
            // Each field is appended just after it is stored, so the payload order is the popup
            // index byte, then the address byte, then the error code word; the parse constructor
            // reads them in that same order.
            var dac = new DataArrayCreator(Enums.MessageType.Popup_Ex);
            dac.AddByte(popupIndex);
            this.PopupIndex = popupIndex;
            dac.AddByte(address);
            this.Address = address;
            dac.AddWord(errorCode);
            this.ErrorCode = errorCode;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Normal;
            this.CreateMessage();
        }
        public PopupExMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var dac = new DataArrayConsumer(this.DataBytes);
            this.PopupIndex = dac.GetByte();
            this.Address = dac.GetByte();
            this.ErrorCode = dac.GetWord();
        }
        public byte PopupIndex { get; private set; }
        public byte Address { get; private set; }
        public ushort ErrorCode { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, PopupIndex: {this.PopupIndex}, Address: {this.Address}, ErrorCode: {this.ErrorCode}";
        }
    }
}
