/*
 * One-byte buzzer levels are off, low and normal at 0 to 2. COUNT, at 3, is one past the last.
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum BuzzerLevel : byte
    {
        BUZZER_LEVEL_OFF = 0x00,
        BUZZER_LEVEL_LOW = 0x01,
        BUZZER_LEVEL_NORMAL = 0x02,
        BUZZER_LEVEL_COUNT = 0x03
    }
}
