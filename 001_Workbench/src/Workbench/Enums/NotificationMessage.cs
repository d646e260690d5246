namespace Workbench.Enums
{
    /// <summary>Texts of the notification flyouts; localized with ToLocalString.</summary>
    public enum NotificationMessage
    {
        Complete,
        Refreshing,
        NoInternetConnection,
        SoftwareUpdatesInstalled,
        UpdatedSetting,

        /* User licence */
        AuthFailTitle,
        AuthFailMessage,
        AuthFailExpired,

        /* Wi-Fi */
        ClmPcConnectingMessage,
        ClmPcConnectSuccessMessage,
        ClmPcConnectFailureMessage,
        WifiExportConfigFailureMessage
    }
}
