/*
 * Stores a module's Wi-Fi host as text of at most 46 bytes and turns it back into an http Uri on
 * read.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.HostUrlHandler
{
    public class HostUrlHandler : WiFiParameterStringHandler, IHostUrlHandler
    {
        private const int BytesAvailableForStorage = 46;

        public HostUrlHandler() : base(Message.Enums.MessageType.MESS_WIFI_HOST_URL, BytesAvailableForStorage)
        {
        }

        public new Uri Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var value = base.Read(communicationHandler, moduleType);
            // Empty storage means no host is set, so null is returned instead of an invalid Uri.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return new Uri($"http://{value}");
        }

        public void Write(IProductCommunicationHandler communicationHandler, ModuleType moduleType, Uri value)
        {
            Write(communicationHandler, moduleType, value.Authority);
        }
    }
}
