/*
 * Reads or writes a module's ServiceDates through the communication handler it is given. Write
 * takes a single DateTime and, like Read, returns a ServiceDates value.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.PropertyHandlers;
using Valtabex.Core.SettingsHandler;
using System;

namespace Valtabex.Core.ServiceDatesHandler
{
    public interface IServiceDatesHandler
    {
        ServiceDates Read(IProductCommunicationHandler communicationHandler, Enums.ModuleType moduleType);
        ServiceDates Write(IProductCommunicationHandler communicationHandler, DateTime value, Enums.ModuleType moduleType);
    }
}
