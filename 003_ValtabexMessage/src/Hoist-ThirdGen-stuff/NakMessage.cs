/*
 * Represents a received negative acknowledgement: it sets only the Nack telegram type, passes no
 * addresses or payload, and ToString returns fixed text.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class NakMessage : Message
    {
        public NakMessage()
        {
            TelegramType = TelegramType.Nack;
        }

        public override string ToString()
        {
            return string.Format("NAK received");
        }
    }
}
