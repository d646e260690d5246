/*
 * Carries a ResourceUpdateStatus, fixed at construction, to the listeners of the event.
 */
using System;

namespace Workbench.Events
{
    public class ResourceUpdatesAvailableEventArgs : EventArgs
    {
        public ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus resourceUpdateStatus)
        {
            ResourceUpdateStatus = resourceUpdateStatus;
        }

        public ResourceUpdateStatus ResourceUpdateStatus { get; }
    }
}
