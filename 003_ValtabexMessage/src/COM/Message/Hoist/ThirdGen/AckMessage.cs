/*
 * Acknowledgement telegram with no data fields; MessageParser writes it as one byte.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen;

public class AckMessage : Message
{
    public AckMessage()
    {
        TelegramType = TelegramType.Ack;
    }

    public override string ToString()
    {
        return "ACK received";
    }
}
