/*
 * Declares communication at the product level. Callers set up a route to a module's firmware or
 * bootloader, by ModuleType or DestinationAddress, and then send messages or check whether an
 * address exists. Reset and ClearCommunicationInfo are separate calls.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Core.ProductCommunicationHandlers
{
    public interface IProductCommunicationHandler
    {
        void SetupCommunicationToFirmware(ModuleType module);
        void SetupCommunicationToFirmware(DestinationAddress address);

        void SetupCommunicationToBootloader(ModuleType module);
        void SetupCommunicationToBootloader(DestinationAddress address);

        void Reset();
        void ClearCommunicationInfo();
        /// <summary>
        /// Uses the same defaults as the module handler: a 600 ms timeout and 5 attempts.
        /// </summary>
        Message.Hoist.Message Send(Message.Hoist.Message request, Type expectedResponse, int timeoutMs = 600, int numberOfAttempts = 5);
        Message.Hoist.Message[] SendAndReceiveAny(Message.Hoist.Message request, int numberOfMessages, int timeoutMs = 600, int numberOfAttempts = 5);
        bool ModuleExists(DestinationAddress address);
        
    }
}
