/*
 * Serves the lift-log feature for Mpc-based products by forwarding every request to the first Mpc
 * module of Product. Fetching by id, the first entry and the latest entry each return a
 * CLMLiftLogEntryMpc.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.ModuleHandler.Mpc.Clm;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Valtabex.Core.Features.LiftLog
{
    internal class LiftLogMpc : ILiftLogMpc
    {
        public Product Product { get; set; }

        /// <summary>
        /// Both arguments are optional here, unlike in the error-log feature, and a null handler is
        /// passed straight to the module's GetAllCLMLiftLogs.
        /// </summary>
        public IReadOnlyList<CLMLiftLogEntryMpc> GetAllCLMLogs(LogStatusEventHandler eventHandler = null, CancellationToken token = default)
        => Product.GetMpcModules().First().GetAllCLMLiftLogs(eventHandler, token);

        public void ClearAllCLMLogs() => Product.GetMpcModules().First().ClearAllCLMLiftLogs();

        public CLMLiftLogEntryMpc GetLiftLog(uint logId) => Product.GetMpcModules().First().GetLiftLog(logId);

        public CLMLiftLogEntryMpc GetLatestLiftLog() => Product.GetMpcModules().First().GetLatestLiftLog();

        public CLMLiftLogEntryMpc GetFirstLiftLog() => Product.GetMpcModules().First().GetFirstLiftLog();
    }
}
