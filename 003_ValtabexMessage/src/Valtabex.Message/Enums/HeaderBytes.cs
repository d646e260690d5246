namespace Valtabex.Message.Enums
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// description:Enumeration defining header bytes of messages
    /// </summary>
    [GeneratedCodeAttribute("C-header", "1.0.0.0")]
    public enum HeaderBytes : byte
    {
        STX = 0x02,  // Start of message
        ETX = 0x03,  // End of message
        ACK = 0x04,  // Acknowledge
        NAK = 0x05  // Not acknowledge
    }
}
