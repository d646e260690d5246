/*
 * Abstraction over dispatcher invocation, optionally at a given priority or returning a callback's
 * result.
 */
using System;
using System.Windows.Threading;

namespace Workbench.Core
{
    public interface IDispatcherWrapper
    {
        void Invoke(Action action);

        void Invoke(DispatcherPriority priority, Action action);

        TResult Invoke<TResult>(Func<TResult> callback);
    }
}
