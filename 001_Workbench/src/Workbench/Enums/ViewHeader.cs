/*
 * Lists the header keys for the views, grouped into main pages, tool pages, QA pages and the Wi-Fi
 * page. The blank lines between groups do not affect the values, which count up from zero without
 * gaps.
 */
namespace Workbench.Enums
{
    public enum ViewHeader
    {
        InfoHeader,
        HoistUpdatesHeader,
        ServiceHeader,

        AdvancedToolsHeader,
        SettingsHeader,
        AboutHeader,

        ToolsHeader,
        HoistADCDataLoggerHeader,
        DeviceManagerHeader,
        AutomaticTestingHeader,
        ScriptHeader,
        ScaleManagerHeader,
        CommandHeader,

        QAMotorsafetyPageHeader,
        QAMotorsafetyHamburgerHeader,
        QAUploadFirmwarePageHeader,
        QAUploadFirmwareHamburgerHeader,
        QAUpgradeHoistHeader,
        HoistDataLoggerHeader,

        WifiHeader
    }
}
