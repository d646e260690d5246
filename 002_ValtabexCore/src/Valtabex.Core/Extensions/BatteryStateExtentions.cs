using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class BatteryStateExtentions
    {
        public static string GetDescription(this BatteryState state)
        {
            switch(state)
            {
                case BatteryState.Ok:
                    return "Ok";
                case BatteryState.Low:
                    return "Low";
                case BatteryState.CriticallyLow:
                    return "Critically low";
                case BatteryState.Hypercritical:
                    return "Hypercritical";
            }
            return "Unknown";
        }
    }
}
