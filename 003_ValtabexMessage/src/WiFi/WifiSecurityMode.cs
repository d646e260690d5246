/*
 * One-byte security codes numbered differently from SecurityMode: here WEP is 1 and WPA2 is 4,
 * while SecurityMode has 3 and 2.
 */
namespace Valtabex.Message.Enums
{
    public enum WifiSecurityMode : byte
    {
        OPEN = 0x00,
        WEP = 0x01,
        WEP_OPEN = 0x02,
        WPA = 0x03,
        WPA2 = 0x04,
        WPA_EAP = 0x05,
        WPA2_EAP = 0x06
    }
}
