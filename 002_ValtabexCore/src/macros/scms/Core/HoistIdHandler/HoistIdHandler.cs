/*
 * Reads and writes the hoist identifier string on a module by sending request/response messages
 * through the product communication handler. Write retries a private attempt up to three times,
 * and each attempt sends the set message and then calls Read to verify it, so every attempt costs
 * two round trips.
 */
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;

namespace Valtabex.Core.HoistIdHandler
{
    public class HoistIdHandler : IHoistIdHandler
    {
        private const int NumberOfAttempts = 3;

        public string Read(IProductCommunicationHandler communicationHandler, Enums.ModuleType moduleType)
        {
            GetHoistIdMessage request = new GetHoistIdMessage(
                moduleType.GetDestination(),
                Message.Enums.SourceAddress.Service_PC);
            GetHoistIdResponse response = communicationHandler.Send(
                request,
                typeof(GetHoistIdResponse),
                600,
                5) as GetHoistIdResponse;

            // Null characters are trimmed from both ends so that a null-padded identifier compares
            // equal to the plain string passed to Write.
            return response.HoistId.Trim('\0');
        }

        public void Write(IProductCommunicationHandler communicationHandler, string value, Enums.ModuleType moduleType)
        {
            // Holds the most recent verification failure so the final throw reports it; only
            // HoistIdWriteException is caught, so any other exception leaves at once.
            System.Exception lastException = new System.Exception();

            for (int attempt = 0; attempt < NumberOfAttempts; attempt++)
            {
                try
                {
                    AttemptToWrite(communicationHandler, value, moduleType);
                }
                catch (HoistIdWriteException e)
                {
                    lastException = e;
                    continue;
                }

                return;
            }

            throw lastException;
        }

        private void AttemptToWrite(
            IProductCommunicationHandler communicationHandler,
            string value,
            Enums.ModuleType moduleType)
        {
            SetHoistIdMessage request = new SetHoistIdMessage(
                moduleType.GetDestination(),
                Message.Enums.SourceAddress.Service_PC,
                value);
            communicationHandler.Send(request, typeof(SetHoistIdResponse), 600, 5);

            string verificationValue = Read(communicationHandler, moduleType);

            // This is an ordinal comparison, so any difference in casing or padding counts as a
            // mismatch.
            if (!string.Equals(verificationValue, value))
            {
                throw new HoistIdWriteException(moduleType, value, verificationValue);
            }
        }
    }
}
