namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining battery states as given by the measurement module.
    /// LANGUAGE: C
    /// </summary>
    public enum BatteryStateGen3
    {
        BatteryOk = 0,
        BatteryLow,
        BatteryStillLow,
        BatteryCritical,
        BatteryStillCritical,
        BatteryHypercritical,
        BatteryStillHypercritical,
        NumberOfBatteryStates
    }
}
