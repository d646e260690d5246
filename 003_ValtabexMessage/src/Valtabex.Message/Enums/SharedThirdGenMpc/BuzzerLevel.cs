namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining buzzer levels
    /// LANGUAGE: C
    /// </summary>
    public enum BuzzerLevel : byte
    {
        BUZZER_LEVEL_OFF    = 0,
        BUZZER_LEVEL_LOW    = 1,
        BUZZER_LEVEL_NORMAL = 2,
        NOF_BUZZER_LEVELS   = 3
    }
}
