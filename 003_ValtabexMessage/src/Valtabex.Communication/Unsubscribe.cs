using System;
using System.Collections.Generic;

namespace Valtabex.Communication.Util
{
    /// <summary>
    /// Returned by Subscribe: disposing it removes the observer from the list it was added to.
    /// </summary>
    public class Unsubscribe<T> : IDisposable
    {
        private readonly List<IObserver<T>> observers;
        private readonly IObserver<T> observer;

        public Unsubscribe(List<IObserver<T>> observers, IObserver<T> observer)
        {
            this.observers = observers;
            this.observer = observer;
        }

        public void Dispose()
        {
            if (observer != null)
            {
                observers.Remove(observer);
            }
        }
    }
}
