/*
 * Contract for reading and writing individual module counters by index or through a Counter
 * object. UpdateCounter carries out whatever actions a Counter has pending, and
 * UpdateUnavailableCounter marks a counter the module lacks without any communication.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.CountersHandler
{
    public interface IModuleCounterHandler
    {
        int Read(IProductCommunicationHandler communicationHandler, int counterIndex, ModuleType moduleType);
        void Read(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType);

        void Write(IProductCommunicationHandler communicationHandler, int index, int value, ModuleType moduleType);
        void Write(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType);

        void UpdateUnavailableCounter(Counter counter, ModuleType moduleType);
        void UpdateCounter(IProductCommunicationHandler communicationHandler, Counter counter, ModuleType moduleType);
    }
}
