/*
 * Outcome of one product update step: succeeded, in progress or failed.
 */
namespace Valtabex.Core.Enums
{
    public enum ProductUpdateStatus
    {
        StepSucceeded,
        StepInProgress,
        StepFailed
    }
}
