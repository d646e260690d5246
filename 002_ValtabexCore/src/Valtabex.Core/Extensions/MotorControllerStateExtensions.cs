/*
 * Gives display text for each of seven named MotorControllerState values through one switch. Any
 * other value, including a number with no named member, returns "Unknown". These texts spell out
 * "Speed" in full, unlike the shorter lift-state labels.
 */
using Valtabex.Message.Enums.Sc;

namespace Valtabex.Core.Extensions
{
    public static class MotorControllerStateExtensions
    {
        public static string GetDescription(this MotorControllerState state)
        {
            switch (state)
            {
                case MotorControllerState.MOTOR_CONTROLLER_STATE_IDLE:
                    return "Idle";
                case MotorControllerState.MOTOR_CONTROLLER_STATE_STOPPING:
                    return "Stopping";
                case MotorControllerState.MOTOR_CONTROLLER_STATE_MOVING_UP_NORMAL_SPEED:
                    return "Moving Up Normal Speed";
                case MotorControllerState.MOTOR_CONTROLLER_STATE_MOVING_UP_TURBO_SPEED:
                    return "Moving Up Turbo Speed";
                case MotorControllerState.MOTOR_CONTROLLER_STATE_MOVING_DOWN_NORMAL_SPEED:
                    return "Moving Down Normal Speed";
                case MotorControllerState.MOTOR_CONTROLLER_STATE_MOVING_DOWN_TURBO_SPEED:
                    return "Moving Down Turbo Speed";
                case MotorControllerState.MOTOR_CONTROLLER_STATE_EMERGENCY_LOWERING:
                    return "Emergency Lowering";
                // This fallback covers every value not named above, so the method never throws and
                // never returns null.
                default:
                    return "Unknown";
            }
        }
    }
}
