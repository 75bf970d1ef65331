/*
 * Declares issue data access. The filtered read, the filtered count and the membership check all
 * take a PaginatedPullQueryParams<IssueListFilter>, so one filter object can drive a list, its
 * total count and the test of whether one issue's client Guid falls inside it. Other members read
 * expanded issues, delete or upsert by client Guid, check issue numbers, list issues pending sync
 * or with send errors, and read an int action authorization.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Sync;
using Field.Models.PullQueryParams;

namespace Field.Mobile.Common.Repositories
{
	public interface IIssueRepository : IRepository<Issue>
	{
		Task<List<Issue>> ReadAllIssuesByProjectId(
			long projectId,
			CancellationToken token);

		Task<List<Issue>> ReadFilteredIssuesByProjectId(
			long projectId,
			PaginatedPullQueryParams<IssueListFilter> filter,
			CancellationToken token,
			bool includeDeleted = true);

		Task<int> ReadCountOfAllIssuesForProjectWithFilters(
			int projectId,
			PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams,
			CancellationToken token);

		Task<bool> IsIssueInFilteredProjectList(
			int projectId,
			Guid clientId,
			PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams,
			CancellationToken token);

		Task<List<Issue>> GetAllRecordsWithSendError(CancellationToken token);

		Task<Issue> ReadExpandedIssue(
			ProjectItemIdentifier issueIdentifier,
			CancellationToken token = default);

		/// <summary>
		/// Returns an Issue rather than a count.
		/// </summary>
		Task<Issue> DeleteByClientId(Guid clientId, CancellationToken token);

		Task UpsertByClientId(Issue issue, CancellationToken token);

		/// <summary>
		/// Takes the issue's own client Guid along with the number and the project id.
		/// </summary>
		Task<bool> CheckIfIssueNumberExists(string issueNumber, int projectId, Guid clientId, CancellationToken token);

		Task<List<Issue>> ReadAllIssuesPendingSync(CancellationToken token);
		Task UpdateFromServer(Issue issue, CancellationToken token);
		Task UpdateFailedToSend(Guid issueClientId, CancellationToken token);
		Task<int> ReadActionAuthorizationForIssue(ProjectItemIdentifier issueId, CancellationToken token);
	}
}
