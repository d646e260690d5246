using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.HoistIpAddressHandler
{
    /// <summary>Reads and writes the WiFi module's HoistIpAddress setting (older PropertyHandler design).</summary>
    public interface IHoistIpAddressHandler : IReadWriteHandler<IPAddress>
    {
    }
}
