/*
 * Serves trainer log requests for an Mpc product by forwarding each call unchanged to the first
 * module from Product.GetMpcModules(), which reads and clears the entries. Product must be
 * assigned first, and First() throws InvalidOperationException if the product has no Mpc modules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler.Mpc.Trainer;
using Valtabex.Core.Modules.MpcPlatform.Mpc;

namespace Valtabex.Core.Features.TrainerLog
{
    internal class TrainerLogMpc : ITrainerLog
    {
        /// <inheritdoc cref="ILogging.Product"/>
        public Product Product { get; set; }

        /// <inheritdoc cref="TrainerLogMpc"/>
        public IReadOnlyList<TrainerLogEntry> GetAllTrainerLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            // The progress handler and cancellation token are passed straight through. The token
            // defaults to none, so the read cannot be cancelled unless the caller supplies one.
            return Product.GetMpcModules().First().GetAllTrainerLogs(eventHandler, token);
        }

        /// <inheritdoc cref="TrainerLogMpc"/>
        public void ClearAllTrainerLogs()
        {
            Product.GetMpcModules().First().ClearAllTrainerLogs();
        }

        /// <inheritdoc cref="TrainerLogMpc"/>
        public TrainerLogEntry GetTrainerLog(uint logId)
        {
            return Product.GetMpcModules().First().GetTrainerLog(logId);
        }

        /// <inheritdoc cref="TrainerLogMpc"/>
        public TrainerLogEntry GetLatestTrainerLog()
        {
            return Product.GetMpcModules().First().GetLatestTrainerLog();
        }

        /// <inheritdoc cref="TrainerLogMpc"/>
        public TrainerLogEntry GetFirstTrainerLog()
        {
            return Product.GetMpcModules().First().GetFirstTrainerLog();
        }
    }
}
