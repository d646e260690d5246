using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class LiftStateExtentions
    {
        public static string GetDescription(this LiftState notification)
        {

            switch (notification)
            {
                case LiftState.IDLE:
                    return "Idle";
                case LiftState.STOPPING:
                    return "Stopping";
                case LiftState.STOPPING_WFC:
                    return "Stopping WFC";
                case LiftState.MOVING_UP_WFC:
                    return "Moving Up WFC";
                case LiftState.MOVING_UP_NORMAL:
                    return "Moving Up Normal";
                case LiftState.MOVING_UP_TURBO:
                    return "Moving Up Turbo";
                case LiftState.MOVING_UP_SLOW:
                    return "Moving Up Slow";
                case LiftState.MOVING_DOWN_WFC:
                    return "Moving Down WFC";
                case LiftState.MOVING_DOWN_NORMAL:
                    return "Moving Down Normal";
                case LiftState.MOVING_DOWN_TURBO:
                    return "Moving Down Turbo";
                case LiftState.EMERGENCY_LOWERING:
                    return "Emergency Lowering";
                case LiftState.SYNC_TO_TOP_START_WFC:
                    return "Sync To Top Start WFC";
                case LiftState.SYNC_TO_TOP_REACHED_WFC:
                    return "Sync To Top Reached WFC";
                case LiftState.SYNC_TO_BOTTOM_START_WFC:
                    return "Sync To Bottom Start WFC";
                case LiftState.SYNC_TO_BOTTOM_REACHED_WFC:
                    return "Sync To Bottom Reached WFC";
                default:
                    return "Unknown";
            }
        }
    }
}
