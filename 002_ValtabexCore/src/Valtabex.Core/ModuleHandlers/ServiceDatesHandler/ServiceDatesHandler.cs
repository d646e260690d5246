/*
 * Reads and sets a module's service dates. Dates travel as packed numbers and are converted with
 * PackDateToNumber and UnpackNumberDate. A write sends only the next service date. The module's
 * reply carries both dates, so the caller gets the confirmed pair without a separate read. A write
 * whose echoed next date differs is retried up to three times.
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

namespace Valtabex.Core.ServiceDatesHandler
{
    public class ServiceDatesHandler : IServiceDatesHandler
    {
        private const int NumberOfAttempts = 3;

        /// <summary>
        /// A single request with no retry. A response that is not a GetServiceResponse becomes null
        /// through the as cast.
        /// </summary>
        public ServiceDates Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new GetServiceMessage(moduleType.GetDestination(), SourceAddress.Service_PC);
            var response = communicationHandler.Send(message, typeof(GetServiceResponse), 600, 5) as GetServiceResponse;
            return new ServiceDates(response.LastServiceDate.UnpackNumberDate(),(response.ServiceDate.UnpackNumberDate()));
        }

        /// <summary>
        /// Only NextServiceDateWriteException triggers a retry. Communication errors from Send
        /// propagate on the first attempt.
        /// </summary>
        public ServiceDates Write(IProductCommunicationHandler communicationHandler, DateTime value, ModuleType moduleType)
        {
            System.Exception lastCatched = new System.Exception();
            for (int i = 0; i < NumberOfAttempts; ++i)
                try
                {
                    return AttemptToWrite(communicationHandler, value, moduleType);
                }
                catch (NextServiceDateWriteException exception)
                {
                    lastCatched = exception;
                }
            throw lastCatched;
        }

        private ServiceDates AttemptToWrite(IProductCommunicationHandler communicationHandler, DateTime value, ModuleType moduleType)
        {
            // The time of day is dropped, so 14:30 on a day is sent and compared as midnight of
            // that day. The unpacked reply must equal that midnight value.
            var nextServiceDate = value.Date;
            var message = new SetServiceMessage(moduleType.GetDestination(), SourceAddress.Service_PC, nextServiceDate.PackDateToNumber());
            var response = communicationHandler.Send(message, typeof(SetServiceResponse), 600, 5) as SetServiceResponse;
            var nextServiceDateReceived = response.NextServiceDate.UnpackNumberDate();
            var lastServiceDateReceived = response.LastServiceDate.UnpackNumberDate();
            if (!nextServiceDateReceived.Equals(nextServiceDate))
                throw new NextServiceDateWriteException(moduleType, nextServiceDate, nextServiceDateReceived);
            return new ServiceDates(lastServiceDateReceived, nextServiceDateReceived);
        }
    }
}
