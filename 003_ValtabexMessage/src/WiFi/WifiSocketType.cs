/*
 * Socket types where TcpClient is 0 and TcpListen is 2; the value 1 has no member.
 */
namespace Valtabex.Message.Enums
{
    public enum WifiSocketType
    {
        TcpClient = 0,
        TcpListen = 2,
    }
}
