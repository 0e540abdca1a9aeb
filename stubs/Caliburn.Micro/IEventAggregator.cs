// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: publish/subscribe of messages.
using System;

namespace Caliburn.Micro
{
    public interface IEventAggregator
    {
        void Subscribe(object subscriber);

        void Unsubscribe(object subscriber);

        void Publish(object message, Action<Action> marshal);
    }

    public interface IHandle<TMessage>
    {
        void Handle(TMessage message);
    }
}
