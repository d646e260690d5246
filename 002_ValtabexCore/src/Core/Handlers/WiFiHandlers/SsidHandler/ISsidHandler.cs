/*
 * Contract for reading and writing a module's SSID as a string over a communication handler, with
 * the module chosen by ModuleType.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.SsidHandler
{
    public interface ISsidHandler
    {
        string Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void Write(IProductCommunicationHandler communicationHandler, ModuleType module, string ssid);
    }
}
