namespace Valtabex.Core.Handlers.WiFiHandlers.WpaKeyHandler
{
    /// <summary>Reads and writes the WiFi module's WpaKey setting (older PropertyHandler design).</summary>
    public interface IWpaKeyHandler : IReadWriteHandler<string>
    {
    }
}
