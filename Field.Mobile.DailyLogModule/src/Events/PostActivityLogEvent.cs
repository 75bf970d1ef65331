/*
 * A distinct Prism pub/sub event type whose payload is ClientIdPostStateChanged.
 */
using Field.Mobile.Common.Events;
using Prism.Events;

namespace Field.Mobile.DailyLogModule.Events
{
    public class PostActivityLogEvent : PubSubEvent<ClientIdPostStateChanged> { }
}
