/*
 * Builds a Pass_Token telegram that sets no payload and calls CreateMessage right after the type
 * is set.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class TokenMessage : Message
    {
        public TokenMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Pass_Token;

            CreateMessage();
        }

        public override string ToString()
        {
            // Enum.GetName returns null for a value with no named member, and string.Format prints
            // that null as empty text.
            return string.Format("{0}, Destination: {1}, Source: {2}", base.ToString(),
                System.Enum.GetName(typeof(DestinationAddress), DestinationAddress),
                System.Enum.GetName(typeof(SourceAddress), SourceAddress));
        }
    }
}
