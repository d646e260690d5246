using Valtabex.Core.Enums;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsModeHandler
{
    /// <summary>Reads and writes the WiFi module's DnsMode setting (older PropertyHandler design).</summary>
    public interface IDnsModeHandler : IReadWriteHandler<DnsMode>
    {
    }
}
