using System.CodeDom.Compiler;

namespace Valtabex.Message.Enums
{
    [GeneratedCode("C-header", "1.0.0.0")]
    public enum TelegramType : byte
    {
        Pass_Token = 0x00,
        Restart = 0x03,
        Normal = 0x04,
        Response = 0x05,
        Debug = 0x06,
        WriteProgramMessage = 0x08,
        WriteProgramResponse = 0x09,
        Status = 0x0A,
        Ack = 0xFE,
        Nack = 0xFF,
        MpcRequest = 0x80,
        MpcResponse = 0x81,
        ScRequest = 0x82,
        ScResponse = 0x83,
    }
}
