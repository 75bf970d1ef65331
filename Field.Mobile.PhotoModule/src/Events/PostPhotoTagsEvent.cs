/*
 * A Prism pub-sub event whose payload is a ClientIdPostStateChanged.
 */
using Field.Mobile.Common.Events;
using Prism.Events;

namespace Field.Mobile.PhotoModule.Events
{
    public class PostPhotoTagsEvent : PubSubEvent<ClientIdPostStateChanged>
    {
    }
}
