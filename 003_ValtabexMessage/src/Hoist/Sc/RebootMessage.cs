/*
 * Builds or holds an SC reboot request that has no payload fields beyond what DataArrayCreator
 * produces from the message and telegram types. It sets RequestMessage defaults of three attempts,
 * 1000 ms and RebootResponse as the expected reply. Only the building constructor calls
 * CreateMessage; the receiving one just keeps the given bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class RebootMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(RebootResponse);
        public RebootMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_REBOOT, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public RebootMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            // No fields follow, so no consumer is created and the bytes are stored as given.
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // Falls back to an empty string when the base returns null.
            return base.ToString() ?? "";
        }
    }
}
