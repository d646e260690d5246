/*
 * Forwards synchronous and queued delegate calls to the running WPF application's dispatcher, so
 * callers can run work on the UI thread through an interface.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Workbench.Core
{
    public class DispatcherWrapper : IDispatcherWrapper
    {
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// Reads Application.Current once, so this must be built after the application object
        /// exists, or a NullReferenceException is thrown.
        /// </summary>
        public DispatcherWrapper()
        {
            _dispatcher = Application.Current.Dispatcher;
        }

        public void Invoke(Action action)
        {
            _dispatcher.Invoke(action);
        }

        public void Invoke(DispatcherPriority priority, Action action)
        {
            _dispatcher.Invoke(action, priority);
        }

        public TResult Invoke<TResult>(Func<TResult> callback)
        {
            return _dispatcher.Invoke(callback);
        }

        public void BeginInvoke(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }
    }
}
