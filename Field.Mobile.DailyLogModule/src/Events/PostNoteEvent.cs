/*
 * A distinct Prism event type; publishers and subscribers exchange ClientIdPostStateChanged
 * payloads through it.
 */
using Field.Mobile.Common.Events;
using Prism.Events;

namespace Field.Mobile.DailyLogModule.Events
{
    public class PostNoteEvent : PubSubEvent<ClientIdPostStateChanged>
    {
    }
}
