/*
 * Represents the Response telegram for MessageType.MESS_LOCK_SCALE between given destination and
 * source addresses. It is either encoded from the message type or built around data bytes passed
 * in.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class LockScaleResponse : Message
    {
        public LockScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // A sequence that is not a List<byte> leaves DataBytes null, and CreateMessage is not
            // called.
            DataBytes = dataBytes as List<byte>;
        }

        public LockScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            // Encodes the message type, marks the telegram as Response, then calls CreateMessage.
            var creator = new DataArrayCreator(MessageType.MESS_LOCK_SCALE);

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public override string ToString()
        {
            // A null base string becomes "".
            return base.ToString() ?? "";
        }
    }
}
