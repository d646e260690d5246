/*
 * Whether a version number refers to firmware or bootloader.
 */
namespace Valtabex.Core.Enums
{
    public enum VersionType
    {
        Firmware, 
        Bootloader
    }
}
