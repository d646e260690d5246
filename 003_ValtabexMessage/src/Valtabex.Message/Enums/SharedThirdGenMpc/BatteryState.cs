namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different battery states
    /// LANGUAGE: C
    /// </summary>
    public enum BatteryState : byte
    {
        BATTERY_OK              = 0,
        BATTERY_LOW             = 1,
        BATTERY_CRITICAL        = 2,
        BATTERY_HYPERCRITICAL   = 3,
        NOF_BATTERY_STATES      = 4
    }
}
