/*
 * Turns the serial read through the injected serial handler into an integer product number. A
 * serial is accepted only if it has at least eight characters and starts with two zeros; any other
 * serial raises SerialNumberFormatException.
 */
using Valtabex.Core.Exceptions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.ProductSerialHandler;
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Core.ProductNumberHandler
{
    public class LiftProductNumberHandler : IProductNumberHandler
    {
        private readonly IProductSerialHandler serialHandler;

        public LiftProductNumberHandler(IProductSerialHandler serialHandler)
        {
            this.serialHandler = serialHandler;
        }

        public int GetProductNumber(IProductCommunicationHandler communicationHandler, DestinationAddress address)
        {
            var productSerial = serialHandler.GetProductSerial(communicationHandler, address);
            // Example: "00123456AB" passes this check, and Substring(2, 6) gives "123456", which
            // is returned as 123456. For "00AB1234", Int32.Parse fails, the empty catch swallows
            // the error, and control falls through to the throw below.
            if (productSerial.Length >= 8 && productSerial[0] == '0' && productSerial[1] == '0')
                try
                {
                    return Int32.Parse(productSerial.Substring(2, 6));
                }
                catch
                {
                }

            throw new SerialNumberFormatException(address, productSerial);
        }
    }
}
