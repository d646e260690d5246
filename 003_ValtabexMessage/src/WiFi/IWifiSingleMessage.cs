namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Marks a WiFi telegram that is whole in one message (no chunks to re-assemble).
    /// </summary>
    public interface IWifiSingleMessage
    {
    }
}
