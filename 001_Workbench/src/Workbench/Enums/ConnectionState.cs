namespace Workbench.Enums
{
    /// <summary>State of the older (GHx) connection to the hoist.</summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected
    }
}
