using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.SubnetHandler
{
    /// <summary>Reads and writes the WiFi module's Subnet setting (older PropertyHandler design).</summary>
    public interface ISubnetHandler : IReadWriteHandler<IPAddress>
    {
    }
}
