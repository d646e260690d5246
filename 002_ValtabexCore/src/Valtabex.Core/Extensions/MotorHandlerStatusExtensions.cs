/*
 * Maps a MotorHandlerStatus to display text through one switch: each named status gets its member
 * name without the prefix, in title case. Changing and steady speed are kept apart for each
 * direction.
 */
using Valtabex.Message.Enums.Sc;

namespace Valtabex.Core.Extensions
{
    public static class MotorHandlerStatusExtensions
    {
        public static string GetDescription(this MotorHandlerStatus status)
        {
            switch (status)
            {
                case MotorHandlerStatus.MOTOR_HANDLER_STATUS_STOPPED:
                    return "Stopped";
                case MotorHandlerStatus.MOTOR_HANDLER_STATUS_MOVING_UP_CHANGING_SPEED:
                    return "Moving Up Changing Speed";
                case MotorHandlerStatus.MOTOR_HANDLER_STATUS_MOVING_UP_STEADY_SPEED:
                    return "Moving Up Steady Speed";
                case MotorHandlerStatus.MOTOR_HANDLER_STATUS_MOVING_DOWN_CHANGING_SPEED:
                    return "Moving Down Changing Speed";
                case MotorHandlerStatus.MOTOR_HANDLER_STATUS_MOVING_DOWN_STEADY_SPEED:
                    return "Moving Down Steady Speed";
                case MotorHandlerStatus.MOTOR_HANDLER_STATUS_EMERGENCY_LOWER:
                    return "Emergency Lower";
                // Any unlisted or undefined value returns "Unknown" rather than throwing.
                default:
                    return "Unknown";
            }
        }
    }
}
