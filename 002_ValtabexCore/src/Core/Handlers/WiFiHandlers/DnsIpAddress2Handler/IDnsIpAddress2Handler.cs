using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress2Handler
{
    /// <summary>Reads and writes the WiFi module's DnsIpAddress2 setting (older PropertyHandler design).</summary>
    public interface IDnsIpAddress2Handler : IReadWriteHandler<IPAddress>
    {
    }
}
