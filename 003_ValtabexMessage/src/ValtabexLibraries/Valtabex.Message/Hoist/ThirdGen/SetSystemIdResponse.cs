/*
 * Builds or parses the reply to the system-id request, which holds two 32-bit values. Both paths
 * keep the order system id, then module id. The building constructor writes them with
 * AddDoubleWord after MESS_SET_SYSTEM_ID, marks the telegram Response and calls CreateMessage. The
 * parsing constructor reads them with GetDoubleWord in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetSystemIdResponse : Message
    {
        public SetSystemIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint systemId, uint moduleId) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SYSTEM_ID);
            creator.AddDoubleWord(systemId);
            SystemId = systemId;
            // Module id follows system id, and swapping these two writes would swap the fields on
            // the reading side.
            creator.AddDoubleWord(moduleId);
            ModuleId = moduleId;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetSystemIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // The as cast gives null unless the bytes are a List<byte>.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            SystemId = consumer.GetDoubleWord();
            // Reads the second double word, after SystemId.
            ModuleId = consumer.GetDoubleWord();
        }

        public uint SystemId { get; private set; }
        public uint ModuleId { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SystemId: {SystemId}, ModuleId: {ModuleId}";
        }
    }
}
