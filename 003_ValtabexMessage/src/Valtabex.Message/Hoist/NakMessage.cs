/*
 * Represents a negative acknowledgement, built without addresses or payload; only its Nack
 * telegram type is set, and its text is fixed.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class NakMessage : Message
    {
        public NakMessage()
        {
            TelegramType = TelegramType.Nack;
        }


        public override string ToString()
        {
            return $"NAK received";
        }
    }
}
