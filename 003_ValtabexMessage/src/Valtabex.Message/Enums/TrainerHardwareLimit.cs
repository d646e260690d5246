/*
 * Trainer hardware limit status: OK is 0 and fault is 1.
 */
namespace Valtabex.Message.Enums
{
    public enum TrainerHardwareLimit
    {
        TrainerHardwareLimitOk,
        TrainerHardwareLimitFault
    }
}
