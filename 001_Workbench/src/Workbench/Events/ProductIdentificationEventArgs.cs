/*
 * Holds the IdentificationStatus given at construction; Status can still be reassigned afterwards.
 */
using System;

namespace Workbench.Events
{
    public class ProductIdentificationEventArgs : EventArgs
    {
        public ProductIdentificationEventArgs(IdentificationStatus status)
        {
            this.Status = status;
        }

        public IdentificationStatus Status { get; set; }
    }
}
