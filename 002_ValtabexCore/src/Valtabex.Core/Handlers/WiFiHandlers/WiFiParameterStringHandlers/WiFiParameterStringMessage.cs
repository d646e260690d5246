/*
 * Builds the request used for every string chunk. Its data holds the message type, a flag byte
 * and, only when given, the raw chunk bytes. With the defaults (flag 0x80, no value) it is the
 * read request that WiFiParameterStringHandler sends for each chunk.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.HoistParser;

namespace Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers
{
    public class WiFiParameterStringMessage : Message.Hoist.Message
    {
        public WiFiParameterStringMessage(ModuleType destination, Message.Enums.MessageType messageType, byte flag = 0x80, byte[] value = null) : base(destination.GetDestination(), SourceAddress.Service_PC)
        {
            DataArrayCreator dataArray = new DataArrayCreator(messageType);

            TelegramType = TelegramType.Normal;
            dataArray.AddByte(flag);

            if (value != null)
            {
                dataArray.AddByteArray(value);
            }

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }
    }
}
