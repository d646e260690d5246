/*
 * Trainer time limit levels are numbered implicitly: OK is 0, Low is 1 and Reached is 2.
 */
namespace Valtabex.Message.Enums
{
    public enum TrainerTimeLimit
    {
        TrainerTimeLimitOk,
        TrainerTimeLimitLow,
        TrainerTimeLimitReached
    }
}
