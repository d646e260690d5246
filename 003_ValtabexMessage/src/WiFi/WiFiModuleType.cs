/*
 * One-byte WiFi module types at 0 and 1, with Unknown at 0xFF.
 */
namespace Valtabex.Message.Enums
{
    public enum WiFiModuleType : byte
    {
        WC301 = 0,
        RS9116 = 1,
        Unknown = 0xFF
    }
}
