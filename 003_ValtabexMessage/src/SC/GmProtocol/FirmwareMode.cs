/*
 * One-byte code that tells bootloader firmware (0) from application firmware (1).
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum FirmwareMode : byte
    {
        FIRMWARE_MODE_BOOTLOADER = 0x00,
        FIRMWARE_MODE_APPLICATION = 0x01
    }
}
