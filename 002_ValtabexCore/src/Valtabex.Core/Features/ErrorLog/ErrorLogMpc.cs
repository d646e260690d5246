/*
 * Implements the error-log feature for Mpc-based products by forwarding each call to the first Mpc
 * module from Product. On a product with several Mpc modules, only the first module's log is read
 * or cleared.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Valtabex.Core.Features.ErrorLog
{
    internal class ErrorLogMpc : IErrorLog
    {
        public Product Product { get; set; }

        /// <summary>
        /// The event handler and cancellation token pass through unchanged, and this class adds no
        /// progress reporting or cancellation of its own.
        /// </summary>
        public IReadOnlyList<ErrorLogEntry> GetAllErrorLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        => Product.GetMpcModules().First().GetAllErrorLogs(eventHandler, token);

        public void ClearAllErrorLogs() => Product.GetMpcModules().First().ClearAllErrorLogs();

        public ErrorLogEntry GetErrorLog(uint logId) => Product.GetMpcModules().First().GetErrorLog(logId);

        public ErrorLogEntry GetLatestErrorLog() => Product.GetMpcModules().First().GetLatestErrorLog();

        public ErrorLogEntry GetFirstErrorLog() => Product.GetMpcModules().First().GetFirstErrorLog();
    }
}
