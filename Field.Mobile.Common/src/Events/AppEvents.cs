/*
 * Declares the typed channels that view models and the sync code use to tell one another about
 * pushes, pulls, change orders, detail page actions and app events without holding references to
 * each other. A class with no type argument carries no payload, so its subscribers learn only that
 * something happened and must re-read any state they need.
 */
using Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Events;

namespace Field.Mobile.Common.Events
{
    /// <summary>
    /// Each event class is its own channel in the Prism event aggregator; the type argument is the
    /// payload that publishers send and subscribers receive.
    /// </summary>
    public class BackgroundSyncChangedEvent : PubSubEvent<SyncStateChanged> { }
    /// <summary>
    /// Its payload tells whether the push is still running and, when it failed, which item failed
    /// if that is known, with the default identifier otherwise.
    /// </summary>
    public class PostProjectItemEvent : PubSubEvent<ProjectItemPostStateChanged> { }
    /// <summary>
    /// The payload's Identifier is null when the push failed before a project was known, so
    /// subscribers must check it before use.
    /// </summary>
    public class PostProjectEvent : PubSubEvent<ProjectPostStateChanged> { }
    public class PostProfileEvent : PubSubEvent<FailedSyncKey> { }
    public class PostCommentEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class PostResponseEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class PostAttachmentEvent : PubSubEvent { }
    public class PostAddRelatedRecordEvent : PubSubEvent { }
    public class PostDeleteRelatedRecordEvent : PubSubEvent { }
    public class DeleteAttachmentEvent : PubSubEvent { }
    public class DeleteRelatedRecordEvent : PubSubEvent { }
    /// <summary>
    /// Its payload identifies a project, not a project item.
    /// </summary>
    public class DeleteEntityEvent : PubSubEvent<ProjectIdentifier> { }
    public class AttachmentSyncProcessorPushRecordCollectionCompleteEvent : PubSubEvent { }
    /// <summary>
    /// The payload holds both the new and the previous item identifier so a list can swap one for
    /// the other; HasError marks a failed revision.
    /// </summary>
    public class RevisionCreatedEvent : PubSubEvent<ProjectItemRevisionCreated> { }

    /// <summary>
    /// Change order events; the payload tells which part of the order changed.
    /// </summary>
    public class PCOPostEvent : PubSubEvent<ChangePostStateChanged> { }
    /// <summary>
    /// All three change order events share one payload; its EventType and which of ItemId and Id
    /// are null tell whether the order, a line, or a part of a line changed.
    /// </summary>
    public class PCOUpdateEvent : PubSubEvent<ChangePostStateChanged> { }
    public class PCODeleteEvent : PubSubEvent<ChangePostStateChanged> { }
    public class PCODisplayViewChangedEvent : PubSubEvent { }

    /// <summary>
    /// Start and finish of user actions on a detail page, keyed by the item or project acted on.
    /// </summary>
    public class StartSendEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartDeleteEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartForwardEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartResponseEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartMarkAnsweredEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartWorkflowActionEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartCommentEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class StartDeleteDrawingEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class FinishDeleteDrawingEvent : PubSubEvent<ProjectItemIdentifier> { }
    /// <summary>
    /// Attachment start and finish events are keyed by project, while the send, delete and drawing
    /// events above are keyed by item.
    /// </summary>
    public class StartAddAttachmentEvent : PubSubEvent<ProjectIdentifier> { }
    public class FinishAddAttachmentEvent : PubSubEvent<ProjectIdentifier> { }
    public class StartDeleteAttachmentEvent : PubSubEvent<ProjectIdentifier> { }
    public class FinishDeleteAttachmentEvent : PubSubEvent<ProjectIdentifier> { }
    public class FinishAddRelatedRecordEvent : PubSubEvent { }
    public class StartDeleteRelatedRecordEvent : PubSubEvent { }
    public class FinishDeleteRelatedRecordEvent : PubSubEvent { }
    public class DetailUpdatedEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class ProjectItemDetailNavigatedToEvent : PubSubEvent<ProjectItemIdentifier> { }

    /// <summary>
    /// Application and navigation events.
    /// </summary>
    public class AppSuspendingEvent : PubSubEvent { }
    public class AuthenticationSucceededEvent : PubSubEvent { }
    public class LoginRequiredEvent : PubSubEvent { }
    public class BulletinPublishedEvent : PubSubEvent<Bulletin> { }
    public class SignalRNotificationEvent : PubSubEvent<SignalRNotifcationMessage> { }
    public class ChangeSignalRNotificationEvent : PubSubEvent<ChangeSignalRDeliveryMessage> { }
    public class QuickNavChangedEvent : PubSubEvent { }
    public class RecentRecordChangedEvent : PubSubEvent { }
    public class ExitCarouselEvent : PubSubEvent { }
    public class RefreshCarouselIsSwipingEnabledEvent : PubSubEvent { }
    public class RefreshCarouselPageNavigationBarEvent : PubSubEvent { }
    public class ViewModelInitializationCompletedEvent : PubSubEvent { }
    /// <summary>
    /// The payload is true when the PDF view is zoomed out.
    /// </summary>
    public class IsPdfZoomedOutEvent : PubSubEvent<bool> { }
}
