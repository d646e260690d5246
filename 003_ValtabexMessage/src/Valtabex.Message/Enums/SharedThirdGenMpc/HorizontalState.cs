namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different states of horizontal movement
    /// LANGUAGE: C
    /// </summary>
    public enum HorizontalState : byte
    {
        HORIZONTAL_STATE_IDLE                       = 0,
        HORIZONTAL_STATE_WAIT_FOR_START             = 1,
        HORIZONTAL_STATE_MOVING                     = 2,
        HORIZONTAL_STATE_WAIT_FOR_STOP              = 3
    }
}
