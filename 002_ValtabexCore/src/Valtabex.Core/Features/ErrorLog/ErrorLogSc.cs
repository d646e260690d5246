/*
 * Implements the error-log feature for Sc-based products. Each member looks up the first Sc module
 * from Product again and forwards the call, and an empty module list makes First throw.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ScPlatform;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Valtabex.Core.Features.ErrorLog
{
    internal class ErrorLogSc : IErrorLog
    {
        public Product Product { get; set; }

        public IReadOnlyList<ErrorLogEntry> GetAllErrorLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        => Product.GetScModules().First().GetAllErrorLogs(eventHandler, token);
        /// <summary>
        /// Clearing acts only on the first module's log.
        /// </summary>
        public void ClearAllErrorLogs() => Product.GetScModules().First().ClearAllErrorLogs();
        public ErrorLogEntry GetErrorLog(uint logId) => Product.GetScModules().First().GetErrorLog(logId);
        public ErrorLogEntry GetLatestErrorLog() => Product.GetScModules().First().GetLatestErrorLog();
        public ErrorLogEntry GetFirstErrorLog() => Product.GetScModules().First().GetFirstErrorLog();
    }
}
