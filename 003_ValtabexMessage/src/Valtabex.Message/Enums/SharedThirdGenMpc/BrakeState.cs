namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining brake states seen from the brake control modules (not the messages they send)
    /// LANGUAGE: C
    /// </summary>
    public enum BrakeState
    {
        BrakeNormalOff      = 0,
        BrakeNormalOn       = 1,
        BrakeAsSwitchOn     = 2,
        BrakeAsSwitchOff    = 3,
        BrakeFault          = 4,
        NumberOfBrakeStates
    }
}
