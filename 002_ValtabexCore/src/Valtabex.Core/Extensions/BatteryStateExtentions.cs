/*
 * Maps a BatteryState value to a short display label. Any value outside the four listed cases,
 * including an undefined numeric value, falls through the switch to "Unknown".
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class BatteryStateExtentions
    {
        public static string GetDescription(this BatteryState state)
        {
            switch(state)
            {
                case BatteryState.BATTERY_OK:
                    return "Ok";
                case BatteryState.BATTERY_LOW:
                    return "Low";
                case BatteryState.BATTERY_CRITICAL:
                    return "Critically low";
                case BatteryState.BATTERY_HYPERCRITICAL:
                    return "Hypercritical";
            }
            return "Unknown";
        }
    }
}
