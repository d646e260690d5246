/*
 * Dialog titles, localized under DialogTitle_<member>. DialogEventArgs takes ButtonText titles,
 * not these.
 */
namespace Workbench.Enums
{
    /// <summary>Titles of dialogs; localized with ToLocalString.</summary>
    public enum DialogTitle
    {
        InternetConnection,
        ConfigureHoistTypeDialogTitle,
        WiFiConfigTitle,
        ScaleInputCounterDialogTitle,
        ScaleCalibrationFailedDialogTitle,
        HoistUpgradeBackupFailedDialogTitle
    }
}
