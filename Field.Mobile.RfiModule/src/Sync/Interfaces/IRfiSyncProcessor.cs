/*
 * Contract for syncing RFIs. It combines the shared sync, push and single-record pull contracts
 * with a project-wide log pull, and exposes the repositories used for related records.
 */
using System.Threading;
using System.Threading.Tasks;

using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;

namespace Field.Mobile.RfiModule.Sync.Interfaces
{
    /// <summary>
    /// An implementation must satisfy all three base interfaces; individual pulls are keyed by
    /// ProjectItemIdentifier.
    /// </summary>
    public interface IRfiSyncProcessor
        : ISyncProcessor<Rfi>,
        IPushRecords,
        IPullIndividualRecords<Rfi, ProjectItemIdentifier>
    {
        /// <summary>
        /// Returns an int from the project log pull. The userRequested flag is passed in, and
        /// searchParams is optional (null by default).
        /// </summary>
        Task<int> PullRfiLog(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token, PaginatedPullQueryParams<RfiListFilter> searchParams = null);

        /// <summary>
        /// Each repository is a read-write property, so it can be assigned after construction and
        /// must be set before a sync uses it.
        /// </summary>
        IResponseRepository ResponseRepository { get; set; }

        IContactRepository ContactRepository { get; set; }

        IAttachmentRepository AttachmentRepository { get; set; }

        ICommentRepository CommentRepository { get; set; }

        IActivityLogRepository ActivityLogRepository { get; set; }

        IChangeLogRepository ChangeLogRepository { get; set; }

        IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        IParticipantRepository ParticipantRepository { get; set; }

        IProjectRepository ProjectRepository { get; set; }

        IDocumentTypeRepository DocumentTypeRepository { get; set; }

        ITeamErrorRepository TeamErrorRepository { get; set; }
    }
}
