/*
 * Contract for reading and writing a module's WifiBand over a communication handler; Read and
 * Write both identify the module by ModuleType.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Handlers.WiFiHandlers.BandHandler
{
    public interface IBandHandler
    {
        WifiBand Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void Write(IProductCommunicationHandler communicationHandler, ModuleType module, WifiBand band);
    }
}
