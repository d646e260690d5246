/*
 * Builds or wraps a module error telegram with no payload fields. The building constructor writes
 * an empty payload under MessageType.ModuleError and calls CreateMessage; the receiving
 * constructor keeps the bytes unparsed. Its reply, ModuleErrorResponse, uses the separate
 * MessageType.ModuleErrorResp.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class ModuleErrorMessage : Message
    {
        public ModuleErrorMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.ModuleError);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public ModuleErrorMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
