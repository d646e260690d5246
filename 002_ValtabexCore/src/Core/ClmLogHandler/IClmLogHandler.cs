/*
 * Contract for counting, clearing and reading a module's CLM log over a communication handler.
 * Items are addressed by zero-based index and read as a run of numberOfItems.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.ClmLogHandler
{
    public interface IClmLogHandler
    {
        int GetNumberOfClmLogItems(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void ClearClmLog(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        ClmLogItem[] ReadLogItems(
                IProductCommunicationHandler communicationHandler, 
                ModuleType moduleType,
                int index,
                int numberOfItems);
    }
}
