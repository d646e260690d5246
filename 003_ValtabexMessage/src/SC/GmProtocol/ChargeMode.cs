/*
 * One-byte charge modes: 0 and 1 name a missing charger or supply, 2 to 4 name charging at 0.5, 1
 * and 2 A, and 5 names an unknown mode.
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum ChargeMode : byte
    {
        CHARGE_MODE_CHARGER_MISSING = 0x00,
        CHARGE_MODE_SUPPLY_MISSING = 0x01,
        CHARGE_MODE_CHARGING_0_5A = 0x02,
        CHARGE_MODE_CHARGING_1A = 0x03,
        CHARGE_MODE_CHARGING_2A = 0x04,
        CHARGE_MODE_UNKNOWN = 0x05
    }
}
