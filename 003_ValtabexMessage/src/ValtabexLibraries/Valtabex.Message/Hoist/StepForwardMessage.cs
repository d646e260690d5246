/*
 * Builds a normal hoist step-forward telegram between the two addresses, either from the
 * step-forward data bytes made by DataArrayCreator followed by CreateMessage, or from data bytes
 * supplied by the caller.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StepForwardMessage : Message
    {
        public StepForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = new DataArrayCreator(MessageType.MESS_STEP_FORWARD).DataBytes;
            CreateMessage();
        }

        public StepForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast keeps the argument only when it is a List<byte>; any other sequence,
            // such as a byte array, leaves DataBytes null.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
