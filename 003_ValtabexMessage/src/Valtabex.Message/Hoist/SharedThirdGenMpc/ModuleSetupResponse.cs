/*
 * Represents the Response telegram for MessageType.MESS_MODULE_SETUP between given addresses. It
 * is either encoded from the message type or built from data bytes passed in.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class ModuleSetupResponse : Message
    {
        public ModuleSetupResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_MODULE_SETUP);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            // CreateMessage is called only after DataBytes and the Response type are set.
            CreateMessage();
        }

        public ModuleSetupResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            
            // The bytes are kept only if they are a List<byte>, otherwise DataBytes is null.
            // CreateMessage is skipped here.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
