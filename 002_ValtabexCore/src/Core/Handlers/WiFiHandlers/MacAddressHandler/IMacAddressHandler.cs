/*
 * Read-only contract returning a module's MAC address as a string.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.MacAddressHandler
{
    public interface IMacAddressHandler
    {
        string Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
    }
}
