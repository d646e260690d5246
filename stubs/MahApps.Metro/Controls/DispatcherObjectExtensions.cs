// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Windows.Threading;

namespace MahApps.Metro.Controls
{
    public static class DispatcherObjectExtensions
    {
        /// <summary>Queues the action on the object's dispatcher (WBMainWindowController.SetMenuVisibility: Menu.BeginInvoke).</summary>
        public static void BeginInvoke(this DispatcherObject dispatcherObject, Action invokeAction, DispatcherPriority priority = DispatcherPriority.Background)
        {
            if (dispatcherObject == null)
            {
                throw new ArgumentNullException(nameof(dispatcherObject));
            }

            if (invokeAction == null)
            {
                throw new ArgumentNullException(nameof(invokeAction));
            }

            dispatcherObject.Dispatcher.BeginInvoke(priority, invokeAction);
        }
    }
}
