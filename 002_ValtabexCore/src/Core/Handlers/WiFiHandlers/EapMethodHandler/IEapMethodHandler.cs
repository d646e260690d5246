using Valtabex.Message.Enums;

namespace Valtabex.Core.Handlers.WiFiHandlers.EapMethodHandler
{
    /// <summary>Reads and writes the WiFi module's EapMethod setting (older PropertyHandler design).</summary>
    public interface IEapMethodHandler : IReadWriteHandler<EapMethod>
    {
    }
}
