/*
 * Byte states of the installation motor, from idle through install and uninstall steps to pause.
 */
namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different states of the installation motor.
    /// LANGUAGE: C
    /// </summary>
    public enum InstallationMotorState : byte
    {
        INSTALLATION_MOTOR_STATE_IDLE                   = 0,
        INSTALLATION_MOTOR_STATE_INSTALLATION_MODE      = 1,
        INSTALLATION_MOTOR_STATE_STRAP_CHECK            = 2,
        INSTALLATION_MOTOR_STATE_DETECT_INITIAL_POSITION    = 3,
        /// <summary>
        /// Uninstall steps occupy 4 to 6 and install steps 7 and 8; values are explicit, so
        /// reordering lines does not renumber them.
        /// </summary>
        INSTALLATION_MOTOR_STATE_UNINSTALL_FROM_LOCK        = 4,
        INSTALLATION_MOTOR_STATE_UNINSTALL_VERIFY           = 5,
        INSTALLATION_MOTOR_STATE_UNINSTALL_TO_TROLLEY       = 6,
        INSTALLATION_MOTOR_STATE_INSTALL                    = 7,
        INSTALLATION_MOTOR_STATE_INSTALL_VERIFY             = 8,
        INSTALLATION_MOTOR_STATE_PAUSE                      = 9
    }
}
