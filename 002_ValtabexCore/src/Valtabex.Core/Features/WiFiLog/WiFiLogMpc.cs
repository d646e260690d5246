/*
 * Serves WiFi log requests for an Mpc product by forwarding each call to the matching WiFi error
 * log method of the first module from Product.GetMpcModules(). Arguments and results pass through
 * unchanged. Product must be assigned before use, and First() throws InvalidOperationException
 * when there is no Mpc module.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler.Mpc.WiFi;
using Valtabex.Core.Modules.MpcPlatform.Mpc;

namespace Valtabex.Core.Features.WiFiLog
{
    internal class WiFiLogMpc : IWiFiLog
    {
        /// <inheritdoc cref="ILogging.Product"/>
        public Product Product { get; set; }

        /// <inheritdoc cref="WiFiLogMpc"/>
        public IReadOnlyList<WiFiErrorLogEntry> GetAllWiFiLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            return Product.GetMpcModules().First().GetAllWiFiErrorLogs(eventHandler, token);
        }

        /// <inheritdoc cref="WiFiLogMpc"/>
        public void ClearAllWiFiLogs()
        {
            Product.GetMpcModules().First().ClearAllWiFiErrorLogs();
        }

        /// <inheritdoc cref="WiFiLogMpc"/>
        public WiFiErrorLogEntry GetWiFiLog(uint logId)
        {
            // The log id goes to the module as given, and this class does no range check on it.
            return Product.GetMpcModules().First().GetWiFiErrorLog(logId);
        }

        /// <inheritdoc cref="WiFiLogMpc"/>
        public WiFiErrorLogEntry GetLatestWiFiLog()
        {
            return Product.GetMpcModules().First().GetLatestWiFiErrorLog();
        }

        /// <inheritdoc cref="WiFiLogMpc"/>
        public WiFiErrorLogEntry GetFirstWiFiLog()
        {
            return Product.GetMpcModules().First().GetFirstWiFiErrorLog();
        }
    }
}
