/*
 * Generic contract for reading and writing one value of type T on a module over a communication
 * handler.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers
{
    public interface IReadWriteHandler<T>
    {
        T Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void Write(IProductCommunicationHandler communicationHandler, ModuleType moduleType, T value);
    }
}
