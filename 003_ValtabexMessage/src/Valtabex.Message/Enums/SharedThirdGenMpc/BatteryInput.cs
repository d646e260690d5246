namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining the different batteries present at the hoist.
    /// LANGUAGE: C
    /// </summary>
    public enum BatteryInput : byte
    {
        BATTERY_1               = 0,
        BATTERY_2               = 1,
        NOF_BATTERY_INPUTS      = 2
    }
}
