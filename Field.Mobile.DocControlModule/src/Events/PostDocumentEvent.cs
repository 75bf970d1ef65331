/*
 * Three Prism pub-sub events. The document and document-version events carry a
 * ClientIdPostStateChanged payload, and the annotation event carries a ProjectItemPostStateChanged
 * payload.
 */
using Field.Mobile.Common.Events;
using Prism.Events;

namespace Field.Mobile.DocControlModule.Events
{ 
    public class PostDocumentEvent : PubSubEvent<ClientIdPostStateChanged>
    {
    }

    public class PostDocumentVersionEvent : PubSubEvent<ClientIdPostStateChanged>
    {
    }

    public class PostAnnotationEvent : PubSubEvent<ProjectItemPostStateChanged>
    {
    }
}
