using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.GatewayHandler
{
    /// <summary>Reads and writes the WiFi module's Gateway setting (older PropertyHandler design).</summary>
    public interface IGatewayHandler : IReadWriteHandler<IPAddress>
    {
    }
}
