/*
 * Gives each InstallationMotorState a readable label, with the ten handled states spelled in title
 * case from their enum names. The switch has no default, so any other value drops to the final
 * return.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class InstallationMotorStateExtensions
    {
        public static string GetDescription(this InstallationMotorState state)
        {
            switch (state)
            {
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_IDLE:
                    return "Idle";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_INSTALLATION_MODE:
                    return "Installation Mode";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_STRAP_CHECK:
                    return "Strap Check";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_DETECT_INITIAL_POSITION:
                    return "Detect Initial Position";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_UNINSTALL_FROM_LOCK:
                    return "Uninstall From Lock";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_UNINSTALL_VERIFY:
                    return "Uninstall Verify";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_UNINSTALL_TO_TROLLEY:
                    return "Uninstall To Trolley";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_INSTALL:
                    return "Install";
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_INSTALL_VERIFY:
                    return "Install Verify";
                // Pause is the last handled state, so any new state needs its own case here or it
                // will be shown as Unknown.
                case InstallationMotorState.INSTALLATION_MOTOR_STATE_PAUSE:
                    return "Pause";
            }
            // An unrecognised state is shown as "Unknown" rather than throwing, so callers
            // displaying motor status can pass any value without checking it first.
            return "Unknown";
        }
    }
}
