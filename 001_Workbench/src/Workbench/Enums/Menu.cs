namespace Workbench.Enums
{
    /// <summary>
    /// Positions of screens in the hamburger menu (the order of the profile's modules:
    /// Info 0, Service 1, Wi-Fi 2, hoist updates 3).
    /// </summary>
    public enum Menu
    {
        Service = 1,
        HoistUpdates = 3
    }
}
