/*
 * Names the texts of buttons, and the titles of some dialogs, as enum members. ToLocalString looks
 * each one up under the resource key ButtonText_<member> unless an EnumLocalize attribute gives
 * another key, so renaming a member also needs the resource key renamed.
 */
namespace Workbench.Enums
{
    /// <summary>Texts of buttons (and a few dialog titles); localized with ToLocalString.</summary>
    public enum ButtonText
    {
        /// <summary>
        /// NotAvailable is member 0, the default of any ButtonText field or array slot, and
        /// ShowNotificationFlyout skips it.
        /// </summary>
        NotAvailable,
        OK,
        Dismiss,
        Retry,
        Refresh,
        Settings,
        Update,
        Next,
        Previous,
        Start,
        Stop,
        Help,
        SyncWithCloud,

        /* Info */
        UpdateTime,
        ResetStatistics,
        DownloadClmLog,
        ClearClmLog,
        DownloadTrainerLog,
        ClearTrainerLog,

        /* Service */
        ServiceComplete,
        ResetWarnings,
        StrapChanged,
        TimingBeltChanged,
        BatteryChanged,
        SetHoistId,
        DownloadErrorLog,
        ClearErrorLog,
        /// <summary>
        /// Each HelpCurrentError member has its own key, for example ButtonText_HelpCurrentError3.
        /// </summary>
        HelpCurrentError1,
        HelpCurrentError2,
        HelpCurrentError3,
        HelpCurrentError4,
        HelpCurrentError5,

        /* Wi-Fi */
        WiFiConfig,
        WiFiImport,
        WiFiExport,
        WiFiLog,
        WiFiReset,
        WiFiTestPcConnection,

        /* Licence */
        Register,

        /* Production */
        UploadFirmware,
        CreateUpgradeFile
    }
}
