/*
 * Turns charge-mode enum values into display labels. One overload takes the ChargeMode in
 * Valtabex.Message.Enums and the other takes the same-named type in its Sc sub-namespace. Both
 * give identical text for matching member names, and any unlisted value yields "Unknown".
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class ChargeModeExtentions
    {
        public static string GetDescription(this ChargeMode mode)
        {
            switch(mode)
            {
                case ChargeMode.CHARGE_MODE_CHARGER_MISSING:
                    return "Charger missing";
                case ChargeMode.CHARGE_MODE_SUPPLY_MISSING:
                    return "Supply missing";
                case ChargeMode.CHARGE_MODE_CHARGING_0_5A:
                    return "Charging 0.5A";
                case ChargeMode.CHARGE_MODE_CHARGING_1A:
                    return "Charging 1A";
                case ChargeMode.CHARGE_MODE_CHARGING_2A:
                    return "Charging 2A";
            }
            return "Unknown";
        }
        /// <summary>
        /// The fully qualified parameter type keeps this overload apart from the one above. The
        /// compiler picks an overload by the static type of the argument, so a value of one enum
        /// never reaches the other enum's switch.
        /// </summary>
        public static string GetDescription(this Message.Enums.Sc.ChargeMode mode)
        {
            switch (mode)
            {
                case Message.Enums.Sc.ChargeMode.CHARGE_MODE_CHARGER_MISSING:
                    return "Charger missing";
                case Message.Enums.Sc.ChargeMode.CHARGE_MODE_SUPPLY_MISSING:
                    return "Supply missing";
                case Message.Enums.Sc.ChargeMode.CHARGE_MODE_CHARGING_0_5A:
                    return "Charging 0.5A";
                case Message.Enums.Sc.ChargeMode.CHARGE_MODE_CHARGING_1A:
                    return "Charging 1A";
                case Message.Enums.Sc.ChargeMode.CHARGE_MODE_CHARGING_2A:
                    return "Charging 2A";
            }
            return "Unknown";
        }
    }
}
