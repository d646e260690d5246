namespace Workbench.Core.Communication
{
    /// <summary>The kinds of resource files kept in the online repository and the data directory.</summary>
    public enum ResourceType
    {
        UnknownResource,
        FirmwareResource,
        SettingsResource,
        MpcSettingsResource,
        ErrorDescriptionsResource
    }
}
