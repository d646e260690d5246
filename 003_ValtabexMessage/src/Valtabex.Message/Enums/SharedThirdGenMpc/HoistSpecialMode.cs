namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining the special operation modes of the hoist.
    /// LANGUAGE: C
    /// </summary>
    public enum HoistSpecialMode : byte
    {
        HOIST_SPECIAL_MODE_NORMAL               = 0,
        HOIST_SPECIAL_MODE_POWER_CALIBRATION    = 1
    }
}
