using System;

namespace Valtabex.Communication
{
    /// <summary>
    /// A connection that delivers what it receives to its observers and can be reopened once it closed.
    /// </summary>
    public interface IConnection<out T> : IObservable<T>
    {
        bool IsClosed { get; }

        void Reopen();
    }
}
