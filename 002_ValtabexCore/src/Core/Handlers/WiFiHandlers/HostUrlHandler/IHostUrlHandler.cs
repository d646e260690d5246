using System;

namespace Valtabex.Core.Handlers.WiFiHandlers.HostUrlHandler
{
    /// <summary>Reads and writes the WiFi module's HostUrl setting (older PropertyHandler design).</summary>
    public interface IHostUrlHandler : IReadWriteHandler<Uri>
    {
    }
}
