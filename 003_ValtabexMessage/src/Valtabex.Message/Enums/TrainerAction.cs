/*
 * Trainer actions are numbered implicitly: Stop is 0, StartStatic is 1 and StartDynamic is 2.
 */
namespace Valtabex.Message.Enums
{
    public enum TrainerAction
    {
        Stop,
        StartStatic,
        StartDynamic
    }
}
