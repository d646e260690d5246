/*
 * Step names are numbered implicitly in alphabetical order, from Band at 0 to WpaKey at 20.
 * Inserting or reordering a member shifts the number of every member after it.
 */
namespace Valtabex.Message.Enums
{
    public enum StateEnum
    {
        Band = 0,
        CloseSocket,
        DnsGet,
        DnsServer,
        EapSetup,
        FirmwareVersion,
        HttpGet,
        Idle,
        Init,
        IpConfig,
        Join,
        OperationMode,
        Ping,
        Reset,
        Rssi,
        Scan,
        SetCertificate,
        Snr,
        TcpConnect,
        WepKey,
        WpaKey
    }
}
