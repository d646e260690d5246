using Valtabex.Message.Enums.Sc;

namespace Valtabex.Core.Extensions
{
    public static class MotorHandlerStateExtensions
    {
        public static string GetDescription(this MotorHandlerState state)
        {
            switch (state)
            {
                case MotorHandlerState.STOPPED:
                    return "Stopped";
                case MotorHandlerState.RELEASING_BRAKE_UP:
                    return "Releasing Brake Up";
                case MotorHandlerState.RELEASING_BRAKE_DOWN:
                    return "Releasing Brake Down";
                case MotorHandlerState.INCREASING_SPEED_UP:
                    return "Increasing Speed Up";
                case MotorHandlerState.MOVING_UP:
                    return "Moving Up";
                case MotorHandlerState.DECREASING_SPEED_UP:
                    return "Decreasing Speed Up";
                case MotorHandlerState.STOPPING_UP:
                    return "Stopping Up";
                case MotorHandlerState.HOLDING_BRAKE:
                    return "Holding Brake";
                case MotorHandlerState.INCREASING_SPEED_DOWN:
                    return "Increasing Speed Down";
                case MotorHandlerState.MOVING_DOWN:
                    return "Moving Down";
                case MotorHandlerState.DECREASING_SPEED_DOWN:
                    return "Decreasing Speed Down";
                case MotorHandlerState.STOPPING_DOWN:
                    return "Stopping Down";
                case MotorHandlerState.ERROR:
                    return "Error";
                case MotorHandlerState.EMERGENCY_LOWER:
                    return "Emergency Lower";

                default:
                    return "Unknown";
            }
        }
    }
}
