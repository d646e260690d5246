using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress1Handler
{
    /// <summary>Reads and writes the WiFi module's DnsIpAddress1 setting (older PropertyHandler design).</summary>
    public interface IDnsIpAddress1Handler : IReadWriteHandler<IPAddress>
    {
    }
}
