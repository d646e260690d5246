/*
 * Gives display text for each named MotorStatus through one switch, and "Unknown" for any other
 * value. The lift and auxiliary movement states each keep changing-speed and steady-speed texts
 * separate for both directions.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class MotorStatusExtentions
    {
        public static string GetDescription(this MotorStatus status)
        {
            switch (status)
            {
                case MotorStatus.MOTOR_STATUS_STOPPED:
                    return "Stopped";
                case MotorStatus.MOTOR_STATUS_LIFT_MOVING_UP_CHANGING_SPEED:
                    return "Lift Moving Up Changing Speed";
                case MotorStatus.MOTOR_STATUS_LIFT_MOVING_UP_STEADY_SPEED:
                    return "Lift Moving Up Steady Speed";
                case MotorStatus.MOTOR_STATUS_LIFT_MOVING_DOWN_CHANGING_SPEED:
                    return "Lift Moving Down Changing Speed";
                case MotorStatus.MOTOR_STATUS_LIFT_MOVING_DOWN_STEADY_SPEED:
                    return "Lift Moving Down Steady Speed";
                case MotorStatus.MOTOR_STATUS_TRAINER:
                    return "Trainer";
                case MotorStatus.MOTOR_STATUS_ERROR:
                    return "Error";
                case MotorStatus.MOTOR_STATUS_EMERGENCY_LOWER:
                    return "Emergency Lower";
                // The AUX members lose the AUX word in their text while the LIFT members keep
                // "Lift". An auxiliary text therefore reads only by direction, forward or reverse.
                case MotorStatus.MOTOR_STATUS_AUX_MOVING_FORWARD_CHANGING_SPEED:
                    return "Moving Forward Changing Speed";
                case MotorStatus.MOTOR_STATUS_AUX_MOVING_REVERSE_CHANGING_SPEED:
                    return "Moving Reverse Changing Speed";
                case MotorStatus.MOTOR_STATUS_AUX_MOVING_FORWARD_STEADY_SPEED:
                    return "Moving Forward Steady Speed";
                case MotorStatus.MOTOR_STATUS_AUX_MOVING_REVERSE_STEADY_SPEED:
                    return "Moving Reverse Steady Speed";
                // Covers unlisted and undefined values, so the method never returns null.
                default:
                    return "Unknown";
            }
        }
    }
}
