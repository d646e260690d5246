/*
 * Represents the Response telegram for Popup, which carries nothing past the message type. The
 * build constructor creates a payload holding only the type and calls CreateMessage last. The
 * parse constructor only stores the received bytes and reads no fields from them.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PopupResponse : Message
    {
        public PopupResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(Enums.MessageType.Popup);
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public PopupResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
        }
    }
}
