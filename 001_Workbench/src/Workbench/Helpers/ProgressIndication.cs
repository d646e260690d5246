namespace Workbench.Helpers
{
    /// <summary>State of a step of the online synchronization, shown in the Settings flyout.</summary>
    public enum ProgressIndication
    {
        /// <summary>
        /// The two Finished values tell the flyout how a step ended.
        /// </summary>
        InProgress,
        FinishedSuccess,
        FinishedFail
    }
}
