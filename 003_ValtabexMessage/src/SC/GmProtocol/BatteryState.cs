/*
 * One-byte battery states run from OK at 0 to hypercritical at 3. COUNT, at 4, is one past the
 * last real state.
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum BatteryState : byte
    {
        BATTERY_STATE_OK = 0x00,
        BATTERY_STATE_LOW = 0x01,
        BATTERY_STATE_CRITICAL = 0x02,
        BATTERY_STATE_HYPERCRITICAL = 0x03,
        BATTERY_STATE_COUNT = 0x04
    }
}
