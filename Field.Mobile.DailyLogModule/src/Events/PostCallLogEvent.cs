/*
 * A separate Prism event type, so its subscribers get only its own ClientIdPostStateChanged
 * payloads.
 */
using Field.Mobile.Common.Events;
using Prism.Events;

namespace Field.Mobile.DailyLogModule.Events
{
    public class PostCallLogEvent : PubSubEvent<ClientIdPostStateChanged> { }
}
