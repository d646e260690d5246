using System;
using System.Collections.Generic;
using System.Linq;

namespace Workbench.Events
{
    /// <summary>
    /// Sends a message to every listener that implements IListener of the message's type.
    /// Listeners are held weakly unless a strong reference is asked for (per listener, or for all by the constructor),
    /// so that a listener that is no longer used elsewhere drops out by itself.
    /// </summary>
    public class EventAggregator : IEventPublisher, IEventSubscriptionManager
    {
        private readonly object _lock = new object();
        private readonly List<ListenerReference> _listeners = new List<ListenerReference>();
        private readonly bool _holdStrongReferences;

        public EventAggregator() : this(false)
        {
        }

        public EventAggregator(bool holdStrongReferences)
        {
            _holdStrongReferences = holdStrongReferences;
        }

        public IEventSubscriptionManager AddListener(object listener, bool? holdStrongReference = null)
        {
            if (listener == null)
            {
                throw new ArgumentNullException(nameof(listener));
            }

            lock (_lock)
            {
                if (!_listeners.Any(x => ReferenceEquals(x.Target, listener)))
                {
                    _listeners.Add(new ListenerReference(listener, holdStrongReference ?? _holdStrongReferences));
                }
            }

            return this;
        }

        public IEventSubscriptionManager AddListener<T>(IListener<T> listener, bool? holdStrongReference = null)
        {
            return AddListener((object)listener, holdStrongReference);
        }

        public IEventSubscriptionManager RemoveListener(object listener)
        {
            lock (_lock)
            {
                _listeners.RemoveAll(x => x.Target == null || ReferenceEquals(x.Target, listener));
            }

            return this;
        }

        /// <summary>
        /// Sends the message to each listener of its type; with a marshal action (e.g. a dispatcher's Invoke) each call is made through it.
        /// </summary>
        public void SendMessage<TMessage>(TMessage message, Action<Action> marshal = null)
        {
            List<IListener<TMessage>> receivers;

            lock (_lock)
            {
                _listeners.RemoveAll(x => x.Target == null);
                receivers = _listeners.Select(x => x.Target).OfType<IListener<TMessage>>().ToList();
            }

            foreach (var receiver in receivers)
            {
                if (marshal == null)
                {
                    receiver.Handle(message);
                }
                else
                {
                    marshal(() => receiver.Handle(message));
                }
            }
        }

        public void SendMessage<TMessage>(Action<Action> marshal = null) where TMessage : new()
        {
            SendMessage(new TMessage(), marshal);
        }

        private sealed class ListenerReference
        {
            private readonly object _strong;
            private readonly WeakReference _weak;

            public ListenerReference(object listener, bool strong)
            {
                if (strong)
                {
                    _strong = listener;
                }
                else
                {
                    _weak = new WeakReference(listener);
                }
            }

            public object Target => _strong ?? _weak.Target;
        }
    }
}
