/*
 * Declares the resource update handler and statuses running from request through firmware,
 * settings, MPC settings and error description updates.
 */
namespace Workbench.Events
{
    public delegate void ResourceUpdateEventHandler(object sender, DialogEventArgs e);
    public enum ResourceUpdateStatus
    {
        UpdateRequested,
        FirmwareUpdateStarted,
        FirmwareUpdateFinished,
        SettingsUpdateFinished,
        MpcSettingsUpdateFinished,
        ErrorDescriptionsUpdateFinished
    }
}
