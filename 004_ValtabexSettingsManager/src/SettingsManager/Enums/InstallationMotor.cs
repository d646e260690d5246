/*
 * Kinds of installation motor. None is member 0 and so the default value, and it is kept apart
 * from Undefined.
 */
namespace Valtabex.SettingsManager.Enums
{
    public enum InstallationMotor
    {
        None,
        Gable,
        Top,
        Side,
        Undefined
    }
}
