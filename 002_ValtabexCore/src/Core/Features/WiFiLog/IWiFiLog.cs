/*
 * Declares access to stored WiFi error log entries. Callers can fetch them all with a progress
 * handler and optional cancellation, or fetch one by id, the first or the latest, or clear them
 * all.
 */
using System.Collections.Generic;
using System.Threading;

using Valtabex.Core.EventHandlers;
using Valtabex.Core.ModuleHandler.Mpc.WiFi;

namespace Valtabex.Core.Features.WiFiLog
{
    public interface IWiFiLog : IFeature
    {
        IReadOnlyList<WiFiErrorLogEntry> GetAllWiFiLogs(LogStatusEventHandler eventHandler,
                                                        CancellationToken token = default);

        void ClearAllWiFiLogs();
        WiFiErrorLogEntry GetWiFiLog(uint logId);
        WiFiErrorLogEntry GetLatestWiFiLog();
        WiFiErrorLogEntry GetFirstWiFiLog();
    }
}
