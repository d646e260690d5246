namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining charging states
    /// LANGUAGE: C
    /// </summary>
    public enum ChargeMode : byte
    {
        CHARGE_MODE_CHARGER_MISSING     = 0,
        CHARGE_MODE_SUPPLY_MISSING      = 1,
        CHARGE_MODE_CHARGING_0_5A       = 2,
        CHARGE_MODE_CHARGING_1A         = 3,
        CHARGE_MODE_CHARGING_2A         = 4
    }
}
