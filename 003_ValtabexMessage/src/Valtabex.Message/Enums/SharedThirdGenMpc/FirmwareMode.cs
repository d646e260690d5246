namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration used to specify if the embedded device should run in bootloader or application mode. This
    /// typically happens after writing a new firmware image to the device's firmware partition, then changing
    /// to bootloader mode to apply the new firmware image to the actual application partition.
    /// LANGUAGE: C
    /// </summary>
    public enum FirmwareMode : byte
    {
        FirmwareModeBootloader     = 0,
        FirmwareModeApplication    = 1
    }
}
