/*
 * Small enums whose members each carry an EnumLocalize attribute holding a key string, which ties
 * the value to localized text.
 */
namespace Workbench.Enums
{
    public enum CLMPropertyType
    {
        [EnumLocalize("m_ClmLocalTimeProperty")]
        LocalDateTime
    }

    /// <summary>
    /// Three firmware update states, each tied to its own key.
    /// </summary>
    public enum FirmwareUpdateState
    {
        [EnumLocalize("m_NoFirmwareVersionsAvailable")]
        NoFirmwareVersionsAvailable,

        [EnumLocalize("m_UpdateAvailable")]
        UpdateAvailable,

        [EnumLocalize("m_UpToDate")]
        UpToDate,
    }

    public enum IconTooltipText
    {
        [EnumLocalize("m_WifiIconTooltip")]
        WifiIconTooltip,
    }
}
