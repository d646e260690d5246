/*
 * Defines a publish-subscribe contract: a subscription manager adds and removes listeners and
 * returns itself so calls can chain, a publisher sends typed messages with an optional marshal
 * action, and listeners handle one message type.
 */
using System;

namespace Workbench.Events
{
    public interface IEventSubscriptionManager
    {
        IEventSubscriptionManager AddListener(object listener, bool? holdStrongReference);
        IEventSubscriptionManager AddListener<T>(IListener<T> listener, bool? holdStrongReference);
        IEventSubscriptionManager RemoveListener(object listener);
    }

    public interface IEventPublisher
    {
        void SendMessage<TMessage>(TMessage message, Action<Action> marshal = null);
        void SendMessage<TMessage>(Action<Action> marshal = null) where TMessage : new();
    }

    public interface IListener<in TMessage>
    {
        void Handle(TMessage message);
    }
}
