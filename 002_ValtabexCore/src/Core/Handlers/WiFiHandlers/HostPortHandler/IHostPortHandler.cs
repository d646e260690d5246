/*
 * Contract for reading and writing a module's host port over a communication handler, as a ushort
 * limited to 0–65535.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.HostPortHandler
{
    public interface IHostPortHandler
    {
        ushort Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void Write(IProductCommunicationHandler communicationHandler, ModuleType module, ushort hostPort);
    }
}
