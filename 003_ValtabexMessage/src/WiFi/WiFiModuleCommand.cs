/*
 * One-byte command codes for the WiFi module, in groups with gaps between them: 0x00 to 0x0C, 0x13
 * to 0x17, 0x1E, 0x28 to 0x29, and 0x32. Codes in the gaps have no member.
 */
namespace Valtabex.Message.Enums
{
    public enum WiFiModuleCommand : byte
    {
        NONE = 0x00,
        ERROR = 0x01,
        READY = 0x02,
        FWVERSION = 0x03,
        RESET = 0x04,
        OPERMODE = 0x05,
        BAND = 0x06,
        INIT = 0x07,
        SCAN = 0x08,
        CERT = 0x09,
        WEPKEY = 0x0A,
        PSK = 0x0B,
        EAP = 0x0C,
        DISASSOC = 0x13,
        JOIN = 0x14,
        DNSGET = 0x15,
        DNSSERVER = 0x16,
        IPCONF = 0x17,
        TCP = 0x1E,
        READ = 0x28,
        SND = 0x29,
        CLOSE = 0x32
    }
}
