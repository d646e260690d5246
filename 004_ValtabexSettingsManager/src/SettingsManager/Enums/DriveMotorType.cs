/*
 * Gives motor configurations fixed integer codes; the codes skip numbers, so casting 4 yields an
 * unnamed value.
 */
namespace Valtabex.SettingsManager.Enums
{
    public enum DriveMotorType
    {
        NoDriveMotor = 0,
        OneDriveMotor = 1,
        TwoDriveMotors = 2,
        ActuatorMotor = 3,
        QuickReleaseMotor = 5,
        InstallationMotor = 10,
        GL5DriveMotor = 20,
        GLS5DriveMotore = 25
    }
}
