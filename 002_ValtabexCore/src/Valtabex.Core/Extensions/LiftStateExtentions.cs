/*
 * Turns a LiftState value into a short text label through one switch, with a fixed string for each
 * listed member. Any value that is not listed, including a number with no named member, falls
 * through to "Unknown", so the method never throws and never returns null.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class LiftStateExtentions
    {
        public static string GetDescription(this LiftState notification)
        {

            switch (notification)
            {
                case LiftState.LIFT_STATE_IDLE:
                    return "Idle";
                case LiftState.LIFT_STATE_STOPPING:
                    return "Stopping";
                // The WAIT_FOR_..._CONFIRMATION parts of member names appear in the text as the
                // suffix "WFC". So this state differs from the plain stopping state only by that
                // suffix.
                case LiftState.LIFT_STATE_WAIT_FOR_STOP_CONFIRMATION:
                    return "Stopping WFC";
                case LiftState.LIFT_STATE_MOVING_UP_WAIT_FOR_CONFIRMATION:
                    return "Moving Up WFC";
                case LiftState.LIFT_STATE_MOVING_UP_NORMAL_SPEED:
                    return "Moving Up Normal";
                case LiftState.LIFT_STATE_MOVING_UP_TURBO_SPEED:
                    return "Moving Up Turbo";
                case LiftState.LIFT_STATE_MOVING_UP_SLOW_SPEED:
                    return "Moving Up Slow";
                case LiftState.LIFT_STATE_MOVING_DOWN_WAIT_FOR_CONFIRMATION:
                    return "Moving Down WFC";
                case LiftState.LIFT_STATE_MOVING_DOWN_NORMAL_SPEED:
                    return "Moving Down Normal";
                case LiftState.LIFT_STATE_MOVING_DOWN_TURBO_SPEED:
                    return "Moving Down Turbo";
                case LiftState.LIFT_STATE_EMERGENCY_LOWERING:
                    return "Emergency Lowering";
                // The four twin-sync states drop the TWIN word. Their text keeps the direction,
                // the start or reached step and the WFC suffix.
                case LiftState.LIFT_STATE_TWIN_SYNC_TO_TOP_WAIT_FOR_START_CONFIRMATION:
                    return "Sync To Top Start WFC";
                case LiftState.LIFT_STATE_TWIN_SYNC_TO_TOP_WAIT_FOR_TOP_REACHED:
                    return "Sync To Top Reached WFC";
                case LiftState.LIFT_STATE_TWIN_SYNC_TO_BOTTOM_WAIT_FOR_START_CONFIRMATION:
                    return "Sync To Bottom Start WFC";
                case LiftState.LIFT_STATE_TWIN_SYNC_TO_BOTTOM_WAIT_FOR_BOTTOM_REACHED:
                    return "Sync To Bottom Reached WFC";
                // This fallback covers every value not matched above, so callers get a usable
                // label without their own range check.
                default:
                    return "Unknown";
            }
        }
    }
}
