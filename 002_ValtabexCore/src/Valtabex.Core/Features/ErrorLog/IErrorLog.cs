/*
 * Reads error log entries by id, as first, as latest, or all together, and clears them; reading
 * all reports progress through a callback and takes an optional cancellation token.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using System.Collections.Generic;

namespace Valtabex.Core.Features.ErrorLog
{
    public interface IErrorLog : IFeature
    {
        IReadOnlyList<ErrorLogEntry> GetAllErrorLogs(LogStatusEventHandler eventHandler, System.Threading.CancellationToken token = default);

        void ClearAllErrorLogs();

        ErrorLogEntry GetErrorLog(uint logId);

        ErrorLogEntry GetLatestErrorLog();

        ErrorLogEntry GetFirstErrorLog();
    }
}
