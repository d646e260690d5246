/*
 * Acknowledgement that sets only TelegramType.Ack; its ToString always returns the same fixed
 * text.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class AckMessage : Message
    {
        #region CTOR
        public AckMessage()
        {
            TelegramType = TelegramType.Ack;
        }
        #endregion

        public override string ToString()
        {
            return "ACK received";
        }
    }
}
