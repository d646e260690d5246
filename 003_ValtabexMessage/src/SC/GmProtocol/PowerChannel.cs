/*
 * One-byte power channels: primary is 0 and secondary is 1, with COUNT at 2.
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum PowerChannel : byte
    {
        POWER_CHANNEL_PRIMARY = 0x00,
        POWER_CHANNEL_SECONDARY = 0x01,
        POWER_CHANNEL_COUNT = 0x02,
    }
}
