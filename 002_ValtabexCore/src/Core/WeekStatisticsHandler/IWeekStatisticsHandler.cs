/*
 * Gets the average lifts per week and last week's total lifts as ints, and clears these
 * statistics. Each call works on one ModuleType through the communication handler it is given.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.WeekStatisticsHandler
{
    public interface IWeekStatisticsHandler
    {
        int GetAverageLiftsPerWeek(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        int GetTotalLiftsLastWeek(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
        void ClearWeekStatistics(IProductCommunicationHandler communicationHandler, ModuleType moduleType);
    }
}
