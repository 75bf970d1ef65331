/*
 * Declares the Prism publish/subscribe event types for sync, push, delete and tagging outcomes
 * across projects, daily logs, forms, RFIs, drawings, document folders, albums, photos, tags,
 * timelines and submittals. Each class closes PubSubEvent over the payload type that subscribers
 * receive when it is published. An event aggregator resolves each class as a separate channel, so
 * publishers and subscribers must name the same class. DailyLogSyncIdentifierAndKey is declared
 * here to bundle the two values that the daily log event delivers in one payload.
 */
using System;
using System.Collections.Generic;
using Prism.Events;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.PhotoManagement;

namespace Common.Events
{
    #region SPECIFIC SYNCS
    public class ProjectSyncSuccessfulEvent : PubSubEvent<ProjectSyncKey>{ }
    public class DailyLogSyncSuccessfulEvent : PubSubEvent<DailyLogSyncIdentifierAndKey>{ }
    /// <summary>
    /// Combines the item identifier and the daily log sync key, because a PubSubEvent payload is a
    /// single object.
    /// </summary>
    public class DailyLogSyncIdentifierAndKey
    {
        /// <summary>
        /// Both arguments are stored as given, with no null check, so a subscriber may receive null
        /// in either property.
        /// </summary>
        public DailyLogSyncIdentifierAndKey(ProjectItemIdentifier projectItemIdentifier, DailyLogSyncKey dailyLogSyncKey)
        {
            ItemIdentifier = projectItemIdentifier;
            SyncKey = dailyLogSyncKey;
        }
        /// <summary>
        /// Both setters are public, so a subscriber can replace either value after the event is
        /// constructed.
        /// </summary>
        public DailyLogSyncKey SyncKey { get; set; }
        public ProjectItemIdentifier ItemIdentifier { get; set; }
    }

    /// <summary>
    /// This event has no payload, so a subscriber learns only that it fired.
    /// </summary>
    public class PCOLookupSyncSuccessfulEvent : PubSubEvent { }
    public class PCOItemSyncSuccessfulEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class ActivityLogSyncSuccessfulEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class EnterpriseSyncSuccessfulEvent : PubSubEvent<EnterpriseSyncKey> { }
    public class RevisionsSyncSuccessfulEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class RfiSyncSuccessfulEvent : PubSubEvent<RfiSyncKey> { }
    public class FormInstanceSyncSuccessfulEvent : PubSubEvent<ProjectItemIdentifier> { }
    public class FormsSyncSuccessfulEvent : PubSubEvent<FormSyncKey> { }
    public class IssueSyncSuccessfulEvent : PubSubEvent<IssueSyncKey> { }
    public class ChangeSyncSuccessfulEvent : PubSubEvent<ChangeSyncKey> { }
    public class DrawingSyncSuccessfulEvent : PubSubEvent<DrawingSyncKey> { }
    public class FileSyncCompleteEvent : PubSubEvent<FileSyncKey> { }
    public class FolderContentItemsSyncCompleteEvent : PubSubEvent<DocumentControlSyncKey> { }
    public class FolderMetaDataSyncCompleteEvent : PubSubEvent<DocumentControlSyncKey> { }

    public class FolderMetaDataPushSuccessfulEvent : PubSubEvent<FolderMetaData> { }
    /// <summary>
    /// The events typed on IEnumerable&lt;Guid&gt; carry only the ids of the affected items, not
    /// the items themselves.
    /// </summary>
    public class FolderContentItemsPushSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class FolderMetaDataSyncFailedEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class FolderContentItemsSyncFailedEvent : PubSubEvent<IEnumerable<Guid>> { }
    /// <summary>
    /// Unlike the failure events around it, this conflict event carries the whole FolderMetaData
    /// rather than ids.
    /// </summary>
    public class FolderMetaDataSyncNameConflictEvent : PubSubEvent<FolderMetaData> { }
    public class FolderContentItemDeleteSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }

    public class AlbumContentSyncSuccessfulEvent : PubSubEvent<PhotoManagementSyncKey> { }
    public class AlbumContentSyncFailedEvent : PubSubEvent<PhotoManagementSyncKey> { }
    public class AlbumContentProgressiveLoadSuccessful : PubSubEvent<List<ProjectItemIdentifier>> { }
    public class AlbumUrisCreatedEvent : PubSubEvent<Dictionary<Guid, string>> { }
    public class AlbumSyncSuccessfulEvent : PubSubEvent<PhotoManagementSyncKey> { }
    public class AlbumPushSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class AlbumSyncFailedEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class AlbumDeleteSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }

    public class PhotoSyncSuccessfulEvent : PubSubEvent<PhotoManagementSyncKey> { }
    public class PhotoPushCompletedEvent : PubSubEvent<PhotoManagementSyncKey> { }
    public class PhotoPushSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class PhotoPushFailedEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class PhotoDeleteSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class PhotoSyncFailedEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class PhotoCreateSuccessfulEvent : PubSubEvent<List<AlbumContent>> { }
    public class PhotoTagSuccessfulEvent : PubSubEvent<SyncKey> { }
    public class PhotoTagFailedEvent : PubSubEvent<SyncKey> { }
    /// <summary>
    /// Tag is written with its full namespace because Field.Models.TagManagement is not among this
    /// file's usings; the payload maps each Guid key to a list of tags.
    /// </summary>
    public class PhotoUntagSuccessfulEvent : PubSubEvent<Dictionary<Guid, List<Field.Models.TagManagement.Tag>>> { }
    public class PhotoUntagFailedEvent : PubSubEvent<Dictionary<Guid, List<Field.Models.TagManagement.Tag>>> { }

    public class TagSyncSuccessfulEvent : PubSubEvent<IEnumerable<Guid>> { }
    public class TagSyncFailedEvent : PubSubEvent<IEnumerable<Guid>> { }

    public class TimelineSyncSuccessfulEvent : PubSubEvent<PhotoManagementSyncKey> { }
    public class TimelineProgressiveLoadSuccessful : PubSubEvent<PhotoManagementSyncKey> { }

    public class SubmittalSyncSuccessfulEvent : PubSubEvent<SubmittalSyncKey> { }
    public class PackageSyncSuccessfulEvent : PubSubEvent<SubmittalSyncKey> { }
    #endregion

    #region GENERIC OFFLINE EVENTS
    /// <summary>
    /// The payload is a plain int, and the event type puts no range on it.
    /// </summary>
    public class DownloadQueueChangedEvent : PubSubEvent<int> { }
    /// <summary>
    /// T does not affect the payload, which is always a SyncKey; T only makes each closed type,
    /// such as SyncSuccessfulEvent&lt;A&gt; and SyncSuccessfulEvent&lt;B&gt;, a distinct event in
    /// the aggregator.
    /// </summary>
    public class SyncSuccessfulEvent<T> : PubSubEvent<SyncKey> { }
    /// <summary>
    /// Unlike SyncSuccessfulEvent&lt;T&gt;, this event's payload is T itself.
    /// </summary>
    public class SyncFailedEvent<T> : PubSubEvent<T> { }
    public class NotSyncingEvent : PubSubEvent { }
    #endregion
}
