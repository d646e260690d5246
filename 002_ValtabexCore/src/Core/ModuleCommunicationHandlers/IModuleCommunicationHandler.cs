/*
 * Declares how to switch one module between its firmware and bootloader and how to exchange hoist
 * messages with it. Each mode switch targets the module by either ModuleType or DestinationAddress
 * and returns a ModuleCommunicationState.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using System;

namespace Valtabex.Core.ModuleCommunicationHandlers
{
    public interface IModuleCommunicationHandler 
    {
        ModuleCommunicationState GoToFirmware(ModuleType module);
        ModuleCommunicationState GoToFirmware(DestinationAddress moduleAddress);

        ModuleCommunicationState GoToBootloader(ModuleType module);
        ModuleCommunicationState GoToBootloader(DestinationAddress moduleAddress);

        ModuleCommunicationState GoToBootloaderTransparent(ModuleType module);
        ModuleCommunicationState GoToBootloaderTransparent(DestinationAddress moduleAddress);
        
        /// <summary>
        /// Both send methods default to a 600 ms timeout and 5 attempts. Send names the expected
        /// response type, while SendAndReceiveAny takes a message count and returns an array.
        /// </summary>
        Message.Hoist.Message Send(Message.Hoist.Message request, Type expectedResponse, int timeoutMs = 600, int numberOfAttempts = 5);
        Message.Hoist.Message[] SendAndReceiveAny(Message.Hoist.Message request, int numberOfMessages, int timeoutMS = 600, int numberOfAttemps = 5);
    }
}
