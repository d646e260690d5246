/*
 * Which code a module is running or how it is reached.
 */
namespace Valtabex.Core.Enums
{
    public enum ModuleCommunicationState
    {
        Firmware,
        Bootloader,
        BootloaderTransparent,
        Legacy,
        Unknown
    }
}
