namespace Valtabex.Message.Enums
{
    using System;

    /// <summary>
    /// description:Enumeration defining available control bytes in header
    /// </summary>
    [Flags]
    public enum ControlByteHeader : byte
    {
        /* Bit field 0 and 1*/
        Read = 0x1 << 7, // Read command
        Write = 0x0 << 7, // Write command
        Last = 0x1 << 6,  // Indicates that this is the last client frame
        First = 0x0 << 6,  // Indicates that this is the first client frame
        Chunk = 0x1 << 0,
        LastChunk = 0x1 << 1,

        // For GetStatsMessage
        ApStatusChunk = 0x1 << 6,

        DnsAddressOne = 0x1 << 3,
        DnsAddressTwo = 0x1 << 2,
        DnsDhcp = 0x1 << 5,
        DnsNone = 0x1 << 4,

        CertificateLast = 0x1 << 6,
        CertificateFirst = 0x1 << 5,

        ResetWifiConfig = 0x1 << 0,

        // For WifiAuthenticationMessage
        AuthAttempt = 0x1 << 6, 

        DummyMessage = 0x1 << 5,

        MoreMessage = 0x1 << 5
    };
}
