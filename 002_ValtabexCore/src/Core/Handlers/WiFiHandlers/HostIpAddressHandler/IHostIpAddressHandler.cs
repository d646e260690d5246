using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.HostIpAddressHandler
{
    /// <summary>Reads and writes the WiFi module's HostIpAddress setting (older PropertyHandler design).</summary>
    public interface IHostIpAddressHandler : IReadWriteHandler<IPAddress>
    {
    }
}
