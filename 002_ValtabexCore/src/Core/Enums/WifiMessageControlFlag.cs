/*
 * Bit values combined into a Wi-Fi control byte. Write is zero, so it is simply the absence of the
 * Read bit.
 */
namespace Valtabex.Core.Enums
{
    public enum WifiMessageControlFlag
    {
        Write = 0x00,
        Read = 0x80,
        Last = 0x40,
        More = 0x01,
        DnsAuto = 0x20,
        DnsSkip = 0x10,
        DnsOne = 0x08,
        DnsTwo = 0x04
    }
}
