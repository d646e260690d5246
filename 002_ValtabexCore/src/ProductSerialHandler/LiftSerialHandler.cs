/*
 * Reads and writes a hoist serial number by sending GetHoistSerialMessage and
 * SetHoistSerialMessage from the service PC address through the given communication handler. The
 * ModuleType overloads map the module to a DestinationAddress with GetDestination and then call
 * the address overloads. Every write is checked by reading the serial back and comparing it. A
 * mismatch is retried up to NumberOfAttempts times before the last mismatch exception is thrown.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using System;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.ProductSerialHandler
{
    public class LiftSerialHandler : IProductSerialHandler
    {
        /// <summary>
        /// Upper bound on write-and-verify rounds in SetProductSerial; only
        /// ProductSerialWriteException counts as a failed round.
        /// </summary>
        private const int NumberOfAttempts = 3;

        public string GetProductSerial(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            return GetProductSerial(communicationHandler, moduleType.GetDestination());
        }

        public string GetProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress moduleType)
        {
            return ReadProductSerial(communicationHandler, moduleType);
        }

        public void SetProductSerial(IProductCommunicationHandler communicationHandler, ModuleType moduleType, string serial)
        {
            SetProductSerial(communicationHandler, moduleType.GetDestination(), serial);
        }

        public void SetProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress moduleType, string serial)
        {
            // Holds the latest ProductSerialWriteException. Other exceptions from the write or the
            // read-back are not caught, so they leave the loop at once without further attempts.
            System.Exception exceptionOccured = new System.Exception();
            for (int currentAttempt = 0; currentAttempt < NumberOfAttempts; currentAttempt++)
            {
                try
                {
                    AttemptWritingProductSerial(communicationHandler, moduleType, serial);
                }
                catch (ProductSerialWriteException exception)
                {
                    exceptionOccured = exception;
                    continue;
                }
                // Reached only when an attempt finishes with the read-back equal to the requested
                // serial.
                return;
            }
            // After three mismatches, for example writing "ABD" and reading back "ABC" each time,
            // the exception stored from the third attempt is thrown.
            throw exceptionOccured;
        }

        /// <summary>
        /// The trimmed serial read back must equal the requested serial exactly under ordinal,
        /// case-sensitive string comparison, or a ProductSerialWriteException carrying both values
        /// is thrown.
        /// </summary>
        private void AttemptWritingProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress moduleType, string serial)
        {
            WriteProductSerial(communicationHandler, moduleType, serial);
            string readSerial = ReadProductSerial(communicationHandler, moduleType);
            if (!readSerial.Equals(serial))
                throw new ProductSerialWriteException(moduleType, serial, readSerial);
        }

        private string ReadProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress moduleType)
        {
            var getHoistSerialMessage = new GetHoistSerialMessage(moduleType, SourceAddress.Service_PC);
            // 600 and 5 are passed to Send unchanged, and the reply is expected as a
            // GetHoistSerialResponse.
            var getHoistSerialResponse = communicationHandler.Send(getHoistSerialMessage, typeof(GetHoistSerialResponse), 
                600,
                5) 
                as GetHoistSerialResponse;

            return getHoistSerialResponse.SerialNo.TrimSerial();
        }
        /// <summary>
        /// The SetHoistSerialResponse returned by Send is discarded, so success is judged only by
        /// the read-back in AttemptWritingProductSerial.
        /// </summary>
        private void WriteProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress moduleType, string serial)
        {
            var setHoistSerialMessage = new SetHoistSerialMessage(moduleType, SourceAddress.Service_PC, serial);
            communicationHandler.Send(setHoistSerialMessage,typeof(SetHoistSerialResponse),
                600,
                5);

        }
    }
}
