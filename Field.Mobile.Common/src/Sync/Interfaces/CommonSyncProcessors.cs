using System;
using Field.Models;
using Field.Models.Banner;

namespace Field.Mobile.Common.Sync.Interfaces
{
    /// <summary>
    /// The sync processors of this part, resolved by interface. Those that send local changes
    /// also implement IPushRecords; attachments, related records and comments only push.
    /// </summary>
    public interface IAttachmentSyncProcessor : IPushRecords { }

    public interface IRelatedRecordSyncProcessor : IPushRecords { }

    public interface ICommentSyncProcessor : IPushRecords { }

    public interface IBannerMessageSyncProcessor : ISyncProcessor<BannerMessage> { }

    public interface IEnterpriseSyncProcessor : ISyncProcessor<Enterprise> { }

    public interface IEquipmentSyncProcessor : ISyncProcessor<Equipment>, IPushRecords { }

    public interface IProfileSyncProcessor : ISyncProcessor<Profile>, IPushRecords, IPullIndividualRecords<Profile, Guid> { }

    public interface IProjectEntityMetricsSyncProcessor : ISyncProcessor<ProjectEntityMetrics> { }

    public interface ISpecSectionSyncProcessor : ISyncProcessor<SpecSection> { }

    public interface IStatusCodeSyncProcessor : ISyncProcessor<StatusCode> { }

    public interface ITagSyncProcessor : ISyncProcessor<Field.Models.TagManagement.Tag>, IPushRecords { }

    public interface IWorkItemSyncProcessor : ISyncProcessor<WorkItem> { }
}
