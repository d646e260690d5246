/*
 * Contract for reading and writing a module's clock as a DateTime; Write also returns a DateTime.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.DateTimeHandler
{
    public interface IDateTimeHandler
    {
        DateTime Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        DateTime Write(IProductCommunicationHandler communicationHandler, DateTime value, ModuleType moduleType);
    }
}
