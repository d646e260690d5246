namespace Workbench.Events
{
    public delegate void ResourceUpdateEventHandler(object sender, DialogEventArgs e);
    public enum ResourceUpdateStatus
    {
        UpdateRequested,
        FirmwareUpdateFinished,
        SettingsUpdateFinished,
        MpcSettingsUpdateFinished,
        ErrorDescriptionsUpdateFinished
    }
}
