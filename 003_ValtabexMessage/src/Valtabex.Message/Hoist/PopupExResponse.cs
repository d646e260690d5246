/*
 * Represents the Response telegram for Popup_Ex, which carries nothing past the message type. The
 * build constructor creates a payload holding only the type and calls CreateMessage last. The
 * parse constructor only stores the received bytes and reads no fields from them.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PopupExResponse : Message
    {
        public PopupExResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Popup_Ex);
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public PopupExResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
        }
    }
}
