/*
 * Maps a MotorHandlerState to display text through a switch with one fixed string per named state,
 * and "Unknown" for anything else. The up and down directions each have brake release, speed
 * increase, moving, speed decrease and stopping states. They sit alongside stopped, holding brake,
 * error and emergency lower, and every text is the member name without its prefix, in title case.
 */
using Valtabex.Message.Enums.Sc;

namespace Valtabex.Core.Extensions
{
    public static class MotorHandlerStateExtensions
    {
        public static string GetDescription(this MotorHandlerState state)
        {
            switch (state)
            {
                case MotorHandlerState.MOTOR_HANDLER_STATE_STOPPED:
                    return "Stopped";
                case MotorHandlerState.MOTOR_HANDLER_STATE_RELEASING_BRAKE_UP:
                    return "Releasing Brake Up";
                case MotorHandlerState.MOTOR_HANDLER_STATE_RELEASING_BRAKE_DOWN:
                    return "Releasing Brake Down";
                case MotorHandlerState.MOTOR_HANDLER_STATE_INCREASING_SPEED_UP:
                    return "Increasing Speed Up";
                case MotorHandlerState.MOTOR_HANDLER_STATE_MOVING_UP:
                    return "Moving Up";
                case MotorHandlerState.MOTOR_HANDLER_STATE_DECREASING_SPEED_UP:
                    return "Decreasing Speed Up";
                case MotorHandlerState.MOTOR_HANDLER_STATE_STOPPING_UP:
                    return "Stopping Up";
                // Holding Brake has no up or down variant, unlike the releasing-brake states, so
                // its text carries no direction.
                case MotorHandlerState.MOTOR_HANDLER_STATE_HOLDING_BRAKE:
                    return "Holding Brake";
                case MotorHandlerState.MOTOR_HANDLER_STATE_INCREASING_SPEED_DOWN:
                    return "Increasing Speed Down";
                case MotorHandlerState.MOTOR_HANDLER_STATE_MOVING_DOWN:
                    return "Moving Down";
                case MotorHandlerState.MOTOR_HANDLER_STATE_DECREASING_SPEED_DOWN:
                    return "Decreasing Speed Down";
                case MotorHandlerState.MOTOR_HANDLER_STATE_STOPPING_DOWN:
                    return "Stopping Down";
                case MotorHandlerState.MOTOR_HANDLER_STATE_ERROR:
                    return "Error";
                case MotorHandlerState.MOTOR_HANDLER_STATE_EMERGENCY_LOWER:
                    return "Emergency Lower";

                // Any unlisted value, including an undefined number, returns "Unknown" instead of
                // throwing.
                default:
                    return "Unknown";
            }
        }
    }
}
