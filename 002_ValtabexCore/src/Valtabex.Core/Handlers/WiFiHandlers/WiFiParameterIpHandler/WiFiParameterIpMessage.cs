/*
 * Builds the request for an IP-valued WiFi parameter. Its data holds the message type, a flag byte
 * (0x80 unless another is given) and, only when an address is passed, the address in text form.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.HoistParser;

namespace Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler
{
    public class WiFiParameterIpMessage : Message.Hoist.Message
    {
        private const int EncodedIpLength = 16;

        public WiFiParameterIpMessage(ModuleType destination, Message.Enums.MessageType messageType, byte flag = 0x80, IPAddress address = null) : base(destination.GetDestination(), SourceAddress.Service_PC)
        {
            DataArrayCreator dataArray = new DataArrayCreator(messageType);

            TelegramType = TelegramType.Normal;
            dataArray.AddByte(flag);

            if (address != null)
            {
                dataArray.AddString(address.ToString(), EncodedIpLength);
            }

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }
    }
}
