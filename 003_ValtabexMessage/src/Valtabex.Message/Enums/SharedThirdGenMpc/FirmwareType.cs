namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different firmware classifications
    /// LANGUAGE: C
    /// </summary>
    public enum FirmwareType : byte
    {
        FIRMWARE_TYPE_RELEASE           = 0,
        FIRMWARE_TYPE_DEBUG             = 1,
        FIRMWARE_TYPE_PRODUCTION_TEST   = 2,
        FIRMWARE_TYPE_SPARE_PART        = 3
    }
}
