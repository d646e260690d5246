namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different charger states
    /// LANGUAGE: C
    /// </summary>
    public enum ChargerState
    {
        ChargerStateOn,
        ChargerStateOff,
        ChargerStateError,
        NumberOfChargerStates
    }
}
