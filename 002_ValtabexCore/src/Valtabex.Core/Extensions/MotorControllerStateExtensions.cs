using Valtabex.Message.Enums.Sc;

namespace Valtabex.Core.Extensions
{
    public static class MotorControllerStateExtensions
    {
        public static string GetDescription(this MotorControllerState state)
        {
            switch (state)
            {
                case MotorControllerState.IDLE:
                    return "Idle";
                case MotorControllerState.STOPPING:
                    return "Stopping";
                case MotorControllerState.MOVING_UP_NORMAL_SPEED:
                    return "Moving Up Normal Speed";
                case MotorControllerState.MOVING_UP_TURBO_SPEED:
                    return "Moving Up Turbo Speed";
                case MotorControllerState.MOVING_DOWN_NORMAL_SPEED:
                    return "Moving Down Normal Speed";
                case MotorControllerState.MOVING_DOWN_TURBO_SPEED:
                    return "Moving Down Turbo Speed";
                case MotorControllerState.EMERGENCY_LOWERING:
                    return "Emergency Lowering";
                default:
                    return "Unknown";
            }
        }
    }
}
