using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleHandler.ThirdGen.Requests;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.Link;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Bootloader
{
  /// <summary>
  /// Third gen bootloader handler.
  /// </summary>
  public static class ThirdGenBootloaderHandler
  {
    private const int DefaultBootTimeMs = 500;

    private const int NumberOfJumpAttempts = 3;

    /// <summary>
    /// Tries to jump to firmware based on the current execution mode of the module.
    /// </summary>
    /// <param name="moduleAddress">Module address.</param>
    /// <param name="link">Link.</param>
    /// <returns>Current execution mode.</returns>
    public static ThirdGenModuleMode GoToFirmware(DestinationAddress moduleAddress, ILink link)
    {
      ThirdGenModuleMode executionMode = GetModuleCommunicationState(moduleAddress, link);

      for (int i = 0; i < NumberOfJumpAttempts && executionMode != ThirdGenModuleMode.Firmware; i++, executionMode = GetModuleCommunicationState(moduleAddress, link))
      {
        SendSystemActionRequest(moduleAddress, SystemAction.SystemActionJumpToStart, link);
      }

      return executionMode;
    }


    /// <summary>
    /// Tries to jump to bootloader transparent based on the current execution mode of the module.
    /// </summary>
    /// <param name="moduleAddress">Module address.</param>
    /// <param name="link">Link.</param>
    /// <returns>Current execution mode.</returns>
    public static ThirdGenModuleMode GoToBootloaderTransparent(DestinationAddress moduleAddress, ILink link)
    {
      ThirdGenModuleMode executionMode = ThirdGenModuleMode.Unknown;

      for (int i = 0; i < NumberOfJumpAttempts && executionMode != ThirdGenModuleMode.BootloaderTransparent; i++, executionMode = GetModuleCommunicationState(moduleAddress, link))
      {
        SendSystemActionRequest(moduleAddress, SystemAction.SystemActionTransparentBootloader, link);
      }

      return executionMode;
    }


    /// <summary>
    /// Tries to jump to bootloader based on the current execution mode of the module.
    /// </summary>
    /// <param name="moduleAddress">Module address.</param>
    /// <param name="link">Link.</param>
    /// <returns>Current execution mode.</returns>
    public static ThirdGenModuleMode GoToBootloader(DestinationAddress moduleAddress, ILink link)
    {
      ThirdGenModuleMode executionMode = ThirdGenModuleMode.Unknown;

      for (int i = 0; i < NumberOfJumpAttempts && executionMode != ThirdGenModuleMode.Bootloader; i++, executionMode = GetModuleCommunicationState(moduleAddress, link))
      {
        SendSystemActionRequest(moduleAddress, SystemAction.SystemActionNormalBootloader, link);
      }

      return executionMode;
    }

    /// <summary>
    /// Gets the module communication state given a module address and ILink.
    /// </summary>
    /// <param name="module">Module DestinationAddress.</param>
    /// <param name="link">Module ILink.</param>
    /// <returns>Module state as ThirdGenModuleMode.</returns>
    private static ThirdGenModuleMode GetModuleCommunicationState(DestinationAddress module, ILink link)
    {
      var valueReceived = ThirdGenRequestHandler.Send(new StatusTelegramMessage(module), link) as StatusTelegramMessage;

      switch (valueReceived.State)
      {
        case ModuleState.Firmware:
          return ThirdGenModuleMode.Firmware;
        case ModuleState.Bootloader:
          return ThirdGenModuleMode.Bootloader;
        case ModuleState.BootloaderTransparent:
          return ThirdGenModuleMode.BootloaderTransparent;
        case ModuleState.Legacy:
          return ThirdGenModuleMode.Legacy;
        default:
          return ThirdGenModuleMode.Unknown;
      }
    }

    /// <summary>
    /// Sends a system action request with a 3rd gen module address, a SystemAction and ILink.
    /// </summary>
    /// <param name="module">Module destination address.</param>
    /// <param name="action">System action.</param>
    /// <param name="link">Module ILink.</param>
    private static void SendSystemActionRequest(DestinationAddress module, SystemAction action, ILink link)
    {
      var systemTelegramRequest = new SystemMessage(module, action);

      try
      {
        ThirdGenRequestHandler.Send(systemTelegramRequest, link);
        Thread.Sleep(DefaultBootTimeMs);
      }
      catch (NoResponseException)
      {
      }
    }
  }
}
