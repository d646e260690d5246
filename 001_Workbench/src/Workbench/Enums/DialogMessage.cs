/*
 * Names the messages shown in dialogs, grouped by screen. ToLocalString finds each under
 * DialogMessage_<member> or its EnumLocalize key, and shows the bare member name when the resource
 * has no string.
 */
namespace Workbench.Enums
{
    /// <summary>Messages of dialogs; localized with ToLocalString.</summary>
    public enum DialogMessage
    {
        /* General */
        CompletedSuccessMessage,
        /// <summary>
        /// NoInternetConnection is also a member of NotificationMessage. The two look up different
        /// keys, DialogMessage_NoInternetConnection and NotificationMessage_NoInternetConnection,
        /// so they can be worded separately.
        /// </summary>
        NoInternetConnection,
        CheckingForProductUpdatesMessage,
        ProductNotConfiguredMessage,

        /* Info */
        ResetStatisticsPrompt,
        ResettingStatisticsMessage,
        DownloadClmLogPrompt,
        ClearClmLogPrompt,
        ClearingClmLogMessage,
        DownloadTrainerLogPrompt,
        ClearTrainerLogPrompt,

        /* Service */
        ServiceCompletePrompt,
        ResetServiceCounterMessage,
        ResetWarningsPrompt,
        StrapChangedPrompt,
        TimingBeltChangedPrompt,
        BatteryChangedPrompt,
        SetHoistIdPrompt,
        DownloadErrorLogPrompt,

        /* Wi-Fi */
        DownloadWiFiEventLogPrompt,
        /// <summary>
        /// WiFiImportSettingsPromt and WiFiExportSettingsPromt form their keys from their exact
        /// spelling, so the resource entries must be spelt the same way.
        /// </summary>
        WiFiImportSettingsPromt,
        WiFiExportSettingsPromt,
        WifiApplyConfigProgressMessage,
        WifiApplyConfigSuccessMessage,
        WifiImportConfigProgressMessage,
        WifiImportConfigSuccessMessage,
        WifiImportConfigFailureMessage,
        WifiExportConfigSuccessMessage,

        /* Scale calibration */
        ScaleInputCounterMessage,
        ScaleCalibrationFailedToGetGravityZoneMessage,

        /* Production */
        HoistUpgradeBackupFailedMessage,

        /* Hoist updates */
        HoistTypeMismatchMessage,

        /* Licence */
        LicenseRegistrationMessage,
        LicenseInputMessage,
        LicenseRegisteringMessage,
        LicenseRegistrationFailedMessage
    }
}
