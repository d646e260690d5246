/*
 * Represents the system test request, which has no fields. Building it creates a DataArrayCreator
 * tagged MESSAGE_MESS_SYSTEM_TEST, adds nothing to it, and sends its bytes as a Normal telegram
 * through CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SystemTestMessage : Message
    {
        public SystemTestMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            // SystemTestResponse uses this same tag, and the request differs from it by its Normal
            // telegram type and empty field list.
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_SYSTEM_TEST);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Parsing keeps the received bytes undecoded, since there are no fields, and does not call
        /// CreateMessage.
        /// </summary>
        public SystemTestMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
