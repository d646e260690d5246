using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class ChargeModeExtentions
    {
        public static string GetDescription(this ChargeMode mode)
        {
            switch(mode)
            {
                case ChargeMode.ChargerMissing:
                    return "Charger missing";
                case ChargeMode.SupplyMissing:
                    return "Supply missing";
                case ChargeMode.Charging0_5:
                    return "Charging 0.5A";
                case ChargeMode.Charging1:
                    return "Charging 1A";
                case ChargeMode.Charging2:
                    return "Charging 2A";
            }
            return "Unknown";
        }
        public static string GetDescription(this Message.Enums.Sc.ChargeMode mode)
        {
            switch (mode)
            {
                case Message.Enums.Sc.ChargeMode.ChargerMissing:
                    return "Charger missing";
                case Message.Enums.Sc.ChargeMode.SupplyMissing:
                    return "Supply missing";
                case Message.Enums.Sc.ChargeMode.Charging0_5:
                    return "Charging 0.5A";
                case Message.Enums.Sc.ChargeMode.Charging1:
                    return "Charging 1A";
                case Message.Enums.Sc.ChargeMode.Charging2:
                    return "Charging 2A";
            }
            return "Unknown";
        }
    }
}
