// Stands in for Prism (Prism.Forms): the event aggregator. One event object per event type;
// subscribers run on the publisher's thread, the main thread or a background task, optionally behind
// a filter, and are held weakly unless keepSubscriberReferenceAlive is set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    /// <summary>
    /// Handed back by Subscribe; disposing it removes the subscription.
    /// </summary>
    public sealed class SubscriptionToken : IEquatable<SubscriptionToken>, IDisposable
    {
        private readonly Guid _token = Guid.NewGuid();
        private Action<SubscriptionToken> _unsubscribe;

        public SubscriptionToken(Action<SubscriptionToken> unsubscribeAction)
        {
            _unsubscribe = unsubscribeAction;
        }

        public bool Equals(SubscriptionToken other) => other != null && _token == other._token;

        public override bool Equals(object obj) => Equals(obj as SubscriptionToken);

        public override int GetHashCode() => _token.GetHashCode();

        public void Dispose()
        {
            _unsubscribe?.Invoke(this);
            _unsubscribe = null;
        }
    }

    /// <summary>
    /// A delegate held either strongly or through a weak reference to its target, so a weakly held
    /// subscriber that is collected simply stops receiving.
    /// </summary>
    internal sealed class DelegateReference
    {
        private readonly Delegate _strong;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate target, bool keepAlive)
        {
            if (keepAlive || target.Target == null)
            {
                _strong = target;
            }
            else
            {
                _target = new WeakReference(target.Target);
                _method = target.GetMethodInfo();
                _delegateType = target.GetType();
            }
        }

        public Delegate Target
        {
            get
            {
                if (_strong != null)
                {
                    return _strong;
                }
                var target = _target.Target;
                return target == null ? null : _method.CreateDelegate(_delegateType, target);
            }
        }

        public bool Matches(Delegate other) => other != null && Equals(Target, other);
    }

    internal sealed class Subscription
    {
        public SubscriptionToken Token;
        public DelegateReference Action;
        public DelegateReference Filter;
        public ThreadOption ThreadOption;

        /// <summary>
        /// Null once a weakly held subscriber is gone. Otherwise the call that delivers the
        /// payload (through the typed invokers of the event), placed on the subscription's thread.
        /// </summary>
        public Action GetExecutionStrategy(Action<Delegate> invokeAction, Func<Delegate, bool> invokeFilter)
        {
            var action = Action.Target;
            var filter = Filter?.Target;
            if (action == null || (Filter != null && filter == null))
            {
                return null;
            }
            return () =>
            {
                if (filter != null && !invokeFilter(filter))
                {
                    return;
                }
                switch (ThreadOption)
                {
                    case ThreadOption.UIThread:
                        // This stub queues main-thread delivery with
                        // Device.BeginInvokeOnMainThread, so subscribing with UIThread never
                        // fails. Prism posts to the SynchronizationContext the aggregator captured
                        // when it was built, and throws at Subscribe when there was none.
                        Device.BeginInvokeOnMainThread(() => invokeAction(action));
                        break;
                    case ThreadOption.BackgroundThread:
                        Task.Run(() => invokeAction(action));
                        break;
                    default:
                        invokeAction(action);
                        break;
                }
            };
        }
    }

    public abstract class EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        internal SubscriptionToken InternalSubscribe(Delegate action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Delegate filter)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            var subscription = new Subscription
            {
                Token = new SubscriptionToken(Unsubscribe),
                Action = new DelegateReference(action, keepSubscriberReferenceAlive),
                Filter = filter == null ? null : new DelegateReference(filter, keepSubscriberReferenceAlive),
                ThreadOption = threadOption
            };
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        internal void InternalPublish(Action<Delegate> invokeAction, Func<Delegate, bool> invokeFilter)
        {
            var strategies = new List<Action>();
            lock (_subscriptions)
            {
                for (var i = _subscriptions.Count - 1; i >= 0; i--)
                {
                    var strategy = _subscriptions[i].GetExecutionStrategy(invokeAction, invokeFilter);
                    if (strategy == null)
                    {
                        _subscriptions.RemoveAt(i);
                    }
                    else
                    {
                        // Inserting at the front keeps subscription order, so the oldest
                        // subscriber runs first in this stub. Prism adds each strategy to the end
                        // of its list during the same backward walk, so its newest subscriber runs
                        // first.
                        strategies.Insert(0, strategy);
                    }
                }
            }
            foreach (var strategy in strategies)
            {
                strategy();
            }
        }

        internal void InternalUnsubscribe(Delegate subscriber)
        {
            lock (_subscriptions)
            {
                var subscription = _subscriptions.FirstOrDefault(s => s.Action.Matches(subscriber));
                if (subscription != null)
                {
                    _subscriptions.Remove(subscription);
                }
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token.Equals(token));
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => Subscribe(action, ThreadOption.PublisherThread);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption) => Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public virtual SubscriptionToken Subscribe(Action action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return InternalSubscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        public virtual void Publish() => InternalPublish(action => ((Action)action)(), null);

        public virtual void Unsubscribe(Action subscriber) => InternalUnsubscribe(subscriber);
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) => Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            return InternalSubscribe(action, threadOption, keepSubscriberReferenceAlive, filter);
        }

        public virtual void Publish(TPayload payload)
        {
            InternalPublish(action => ((Action<TPayload>)action)(payload), filter => ((Predicate<TPayload>)filter)(payload));
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber) => InternalUnsubscribe(subscriber);
    }
}
