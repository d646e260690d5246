namespace Valtabex.Core.Handlers.WiFiHandlers.EapPasswordHandler
{
    /// <summary>Reads and writes the WiFi module's EapPassword setting (older PropertyHandler design).</summary>
    public interface IEapPasswordHandler : IReadWriteHandler<string>
    {
    }
}
