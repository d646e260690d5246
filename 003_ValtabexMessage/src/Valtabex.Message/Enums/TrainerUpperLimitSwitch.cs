/*
 * Upper limit switch status: OK is 0 and reached is 1.
 */
namespace Valtabex.Message.Enums
{
    public enum TrainerUpperLimitSwitch
    {
        TrainerUpperLimitSwitchOk,
        TrainerUpperLimitSwitchReached
    }
}
