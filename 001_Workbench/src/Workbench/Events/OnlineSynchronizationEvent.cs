/*
 * Declares the synchronization handler and its two steps, GoOnline and FetchData.
 */
namespace Workbench.Events
{
    public delegate void OnlineSynchronizationEventHandler(object sender, OnlineSynchronizationEventArgs e);
    public enum SynchronizationStep
    {
        GoOnline,
        FetchData
    }
}
