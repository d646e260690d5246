/*
 * Trainer weight limit status is numbered implicitly: OK is 0, Underload is 1 and Overload is 2.
 */
namespace Valtabex.Message.Enums
{
    public enum TrainerWeightLimit
    {
        TrainerWeightLimitOk,
        TrainerWeightLimitUnderload,
        TrainerWeightLimitOverload
    }
}
