using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class MotorStatusExtentions
    {
        public static string GetDescription(this MotorStatus status)
        {
            switch (status)
            {
                case MotorStatus.STOPPED:
                    return "Stopped";
                case MotorStatus.LIFT_MOVING_UP_CHANGING_SPEED:
                    return "Lift Moving Up Changing Speed";
                case MotorStatus.LIFT_MOVING_UP_STEADY_SPEED:
                    return "Lift Moving Up Steady Speed";
                case MotorStatus.LIFT_MOVING_DOWN_CHANGING_SPEED:
                    return "Lift Moving Down Changing Speed";
                case MotorStatus.LIFT_MOVING_DOWN_STEADY_SPEED:
                    return "Lift Moving Down Steady Speed";
                case MotorStatus.TRAINER:
                    return "Trainer";
                case MotorStatus.ERROR:
                    return "Error";
                case MotorStatus.EMERGENCY_LOWER:
                    return "Emergency Lower";
                case MotorStatus.MOVE_FORWARD_CHANGING_SPEED:
                    return "Moving Forward Changing Speed";
                case MotorStatus.MOVE_REVERSE_CHANGING_SPEED:
                    return "Moving Reverse Changing Speed";
                case MotorStatus.MOVE_FORWARD_STEADY_SPEED:
                    return "Moving Forward Steady Speed";
                case MotorStatus.MOVE_REVERSE_STEADY_SPEED:
                    return "Moving Reverse Steady Speed";
                default:
                    return "Unknown";
            }
        }
    }
}
