// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: hands each published message to the
// subscribers that implement IHandle<T> for the message's type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public class EventAggregator : IEventAggregator
    {
        /// <summary>
        /// Keeps strong references, so subscribers stay alive until unsubscribed, unlike
        /// Caliburn.Micro, which holds them weakly.
        /// </summary>
        private readonly List<object> _subscribers = new List<object>();

        public void Subscribe(object subscriber)
        {
            lock (_subscribers)
            {
                if (!_subscribers.Contains(subscriber))
                {
                    _subscribers.Add(subscriber);
                }
            }
        }

        public void Unsubscribe(object subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(subscriber);
            }
        }

        public void Publish(object message, Action<Action> marshal)
        {
            object[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            marshal(() =>
            {
                foreach (var subscriber in subscribers)
                {
                    var handlers = subscriber.GetType().GetInterfaces().Where(x => x.IsGenericType
                        && x.GetGenericTypeDefinition() == typeof(IHandle<>)
                        && x.GetGenericArguments()[0].IsInstanceOfType(message));
                    foreach (var handler in handlers)
                    {
                        handler.GetMethod("Handle").Invoke(subscriber, new[] { message });
                    }
                }
            });
        }
    }
}
