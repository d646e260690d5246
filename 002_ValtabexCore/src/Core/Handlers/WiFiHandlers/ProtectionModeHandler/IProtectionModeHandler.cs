using Valtabex.Message.Enums;

namespace Valtabex.Core.Handlers.WiFiHandlers.ProtectionModeHandler
{
    /// <summary>Reads and writes the WiFi module's ProtectionMode setting (older PropertyHandler design).</summary>
    public interface IProtectionModeHandler : IReadWriteHandler<ProtectionMode>
    {
    }
}
