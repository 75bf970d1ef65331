/*
 * A Prism pub/sub event that carries a ClientIdPostStateChanged payload to its own subscribers.
 */
using Field.Mobile.Common.Events;
using Prism.Events;

namespace Field.Mobile.DailyLogModule.Events
{
    public class PostEquipmentLogEvent : PubSubEvent<ClientIdPostStateChanged> { }
}
