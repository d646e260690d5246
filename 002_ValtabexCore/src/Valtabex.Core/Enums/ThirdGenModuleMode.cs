/*
 * Values are implicit, 0 to 4, so the default value is Firmware, not Unknown.
 */
namespace Valtabex.Core.Enums
{
    public enum ThirdGenModuleMode
    {
        Firmware,
        Bootloader,
        BootloaderTransparent,
        Legacy,
        Unknown
    }
}
