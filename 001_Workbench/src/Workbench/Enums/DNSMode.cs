namespace Workbench.Enums
{
    /// <summary>How the Wi-Fi module gets its DNS servers.</summary>
    public enum DNSMode
    {
        Automatic,
        Manual,
        Custom
    }
}
