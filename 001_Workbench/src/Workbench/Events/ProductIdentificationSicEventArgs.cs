using System;

namespace Workbench.Events
{
    /// <summary>Sent to all controllers when an identification of the hoist has changed state.</summary>
    public class ProductIdentificationSicEventArgs : EventArgs
    {
        public ProductIdentificationSicEventArgs(IdentificationStatus status)
        {
            Status = status;
        }

        public IdentificationStatus Status { get; }
    }
}
