namespace Valtabex.Core.Handlers.WiFiHandlers.EapUserNameHandler
{
    /// <summary>Reads and writes the WiFi module's EapUserName setting (older PropertyHandler design).</summary>
    public interface IEapUserNameHandler : IReadWriteHandler<string>
    {
    }
}
