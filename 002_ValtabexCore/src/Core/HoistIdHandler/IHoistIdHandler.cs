/*
 * Contract for reading and writing a hoist id string. Note that Write takes the value before the
 * module type.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.HoistIdHandler
{
    public interface IHoistIdHandler
    {
        string Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void Write(IProductCommunicationHandler communicationHandler, string value, ModuleType moduleType);
    }
}
