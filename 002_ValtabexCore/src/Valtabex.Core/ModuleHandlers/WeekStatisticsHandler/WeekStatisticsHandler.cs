/*
 * Queries a module's average lifts per week and its total lifts for the last week, and clears
 * those statistics. A clear is confirmed by reading both counters back. A clear whose read-back
 * shows a nonzero count is retried up to three times before the last mismatch is thrown. The two
 * query methods each send one request with no retry.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.WeekStatisticsHandler
{
    public class WeekStatisticsHandler : IWeekStatisticsHandler
    {
        private const int NumberOfAttempts = 3;

        /// <summary>
        /// Flag byte sent in every clear request.
        /// </summary>
        private const byte ClearAllFlag = 0x02;

        public int GetAverageLiftsPerWeek(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new AverageWeekMessage(moduleType.GetDestination(), SourceAddress.Service_PC);
            var response = communicationHandler.Send(message, typeof(AverageWeekResponse), 600, 5) as AverageWeekResponse;

            return response.AvgLiftWeek;
        }

        public int GetTotalLiftsLastWeek(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new LastWeekMessage(moduleType.GetDestination(), SourceAddress.Service_PC);
            var response = communicationHandler.Send(message, typeof(LastWeekResponse), 600, 5) as LastWeekResponse;
            return response.LastWeek;
        }

        public void ClearWeekStatistics(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            // Only ClearWeekStatisticsException causes a retry. Errors from Send, including those
            // of the verification reads, escape immediately.
            System.Exception lastCatched = new System.Exception();
            for (int i = 0; i < NumberOfAttempts; ++i)
                try
                {
                    AttemptToClearWeekStatistics(communicationHandler, moduleType);
                    return;

                }
                catch (ClearWeekStatisticsException exception)
                {
                    lastCatched = exception;
                }
            throw lastCatched;
        }

        private void AttemptToClearWeekStatistics(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new StatClearMessage(moduleType.GetDestination(), SourceAddress.Service_PC, ClearAllFlag);
            communicationHandler.Send(message, typeof(StatClearResponse), 600, 5);

            // Request to statistics are most likely to wait for all writes to the flash to update it.
            // Sometimes the desired values are thus only stored temporarily.
            // Therefore, the module is checked to see if values has been updated.
            var lastWeekResponse = GetTotalLiftsLastWeek(communicationHandler, moduleType);
            var averageLiftsPerWeek = GetAverageLiftsPerWeek(communicationHandler, moduleType);

            // Both counters must read zero or less. For example, last week 0 with an average of 3
            // still fails and triggers another attempt.
            if (lastWeekResponse > 0 || averageLiftsPerWeek > 0)
                throw new ClearWeekStatisticsException(moduleType, averageLiftsPerWeek, lastWeekResponse);
        }
    }
}
