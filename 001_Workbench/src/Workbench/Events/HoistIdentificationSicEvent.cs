/*
 * Declares the product identification handler and the statuses identification can report.
 */
namespace Workbench.Events
{
    public delegate void ProductIdentificationSicEventHandler(object sender);
    public enum IdentificationStatus
    {
        NotStarted,
        Started,
        Canceled,
        Faulted,
        NoHoist,
        Finished
    }
}
