/*
 * Builds a pass-token telegram between two addresses, with no DataBytes assigned before
 * CreateMessage, and prints both addresses by their enum names.
 */
using System;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class TokenMessage : Message
    {
        public TokenMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Pass_Token;

            CreateMessage();
        }

        override public string ToString()
        {
            // Enum.GetName returns null for a value with no named member, and the interpolation
            // prints that as empty text.
            return $"{base.ToString()}, Destination: {Enum.GetName(typeof(DestinationAddress), DestinationAddress)}, Source: {Enum.GetName(typeof(SourceAddress), SourceAddress)}";
        }

    }
}
