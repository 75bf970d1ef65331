/*
 * Lets a view model subscribe to Prism PubSubEvent types, with or without a payload. The thread
 * option may be left null.
 */
using System;
using Prism.Events;

namespace Field.Mobile.Common.ViewModels
{
    public interface IEventSubscriber
    {
        void Subscribe<TEvent, TPayload>(Action<TPayload> action, ThreadOption? option = null) where TEvent : PubSubEvent<TPayload>, new();
        void Subscribe<TEvent>(Action action, ThreadOption? option = null) where TEvent : PubSubEvent, new();
    }
}
