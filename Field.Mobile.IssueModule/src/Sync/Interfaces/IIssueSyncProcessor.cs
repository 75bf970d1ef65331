/*
 * Issue sync contract that combines the generic sync processor, per-item pulls keyed by
 * ProjectItemIdentifier and record pushing, and adds a project-wide issue list pull.
 */
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.IssueModule.Sync.Interfaces
{
    public interface IIssueSyncProcessor :
                                ISyncProcessor<Issue>,
                                IPullIndividualRecords<Issue, ProjectItemIdentifier>,
                                IPushRecords
    {
        /// <summary>
        /// Returns an int; searchParams is optional and defaults to null.
        /// </summary>
        Task<int> PullIssueList(ProjectIdentifier projectIdentifier,  bool userRequested, CancellationToken token, PaginatedPullQueryParams<IssueListFilter> searchParams = null);
    }
}
