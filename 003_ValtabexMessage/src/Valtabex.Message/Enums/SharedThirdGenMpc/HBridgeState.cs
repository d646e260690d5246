namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different states of the DC drive
    /// LANGUAGE: C
    /// </summary>
    public enum HBridgeState
    {
        HBridgeStateOk,
        HBridgeStateOvercurrent,
        NumberOfHBridgeStates
    }
}
