/*
 * Trainer mode: Static is 0 and Dynamic is 1.
 */
namespace Valtabex.Message.Enums
{
    public enum TrainerState
    {
        Static = 0,
        Dynamic
    }
}
