/*
 * Exposes issues as records that other work items can be related to. Project-wide lists come from
 * the issue service. Single lookups by client Guid read the local issue repository. Either way
 * each issue is mapped to a RelatedRecord through one shared builder. It also starts background
 * pulls of issues and supplies the relationship endpoint URIs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.IssueModule.Converters;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Mobile.Common.Repositories;
using Field.Strings;

namespace Field.Mobile.IssueModule
{
    public class IssueRelatableEntity : IRelatableEntity
    {
        private IIssueService _issueService;
        private ISyncManager _syncManager;
        private IIssueRepository _issueRepository;

        public WorkItemEntityType EntityType => WorkItemEntityType.Issue;
        public string EntityTypeDisplay => IssueLocalization.Issue;
        public string EntityTypePluralDisplay => IssueLocalization.Issues;
        public bool CanBeRelatedTo => true;
        public Type SyncType => typeof(Issue);

        public IssueRelatableEntity(IIssueService issueService, ISyncManager syncManager, IIssueRepository issueRepository)
        {
            _issueService = issueService;
            _syncManager = syncManager;
            _issueRepository = issueRepository;
        }

        /// <summary>
        /// Issues are requested sorted by creation. Only the entities of the returned page are
        /// mapped, so this lists whatever that page holds for the project.
        /// </summary>
        public async Task<List<RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project)
        {
            var issues = await _issueService.GetIssuesForProjectAsync(project.ProjectId, SortOption.Created, true);
            var statusConverter = new IssueStateToStringConverter();
            return issues.PagedEntities.Select(x => CreateRelatedFromIssue(x, statusConverter)).ToList();
        }

        /// <summary>
        /// Returns null when no local issue has the identifier's client Guid.
        /// </summary>
        public async Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, CancellationToken token)
        {
            // ConfigureAwait(false) lets the rest of this method run off the calling context, so
            // callers must not assume they are back on the UI thread.
            var issue = await _issueRepository.ReadByClientId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
            var statusConverter = new IssueStateToStringConverter();
            RelatedRecord record = null;

            if (issue != null)
            {
                record = CreateRelatedFromIssue(issue, statusConverter);
            }

            return record;
        }

        /// <summary>
        /// The record carries the issue's server Id as a string, its client Guid and display text,
        /// and the Issue entity type code. These let a relation point at either identity.
        /// </summary>
        private RelatedRecord CreateRelatedFromIssue(Issue issue, IssueStateToStringConverter statusConverter)
        {
            return new RelatedRecord
            {
                OtherEntityId = issue.Id.ToString(),
                OtherEntityDisplayString = issue.RelatedRecordDisplay,
                OtherEntityTypeId = (int)this.EntityType,
                OtherEntityClientId = issue.ClientId
            };
        }

        /// <summary>
        /// Starts a background pull of issues for the given project and returns at once, without
        /// waiting for it to finish.
        /// </summary>
        public void SyncItems(ProjectIdentifier identifier)
        {
            _syncManager.StartBackgroundPull<Issue>(false, identifier, true);            
        }

        /// <summary>
        /// Create and delete URIs are both fixed endpoint paths under the relations endpoint,
        /// wrapped in an already completed task.
        /// </summary>
        public async Task<string> GetRelatedRecordCreateUri(string entityId)
        {
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "UpsertRelationship"));
        }

        public async Task<string> GetRelatedRecordDeleteUri(string entityId)
        {
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "DeleteRelationship"));
        }

        /// <summary>
        /// A missing issue and an issue whose Id is still 0, the Id new issues are created with,
        /// both give null. An issue with Id 42 gives "42".
        /// </summary>
        public async Task<string> GetEntityIdForClientId(Guid clientId, CancellationToken token)
        {
            var issue = await _issueRepository.ReadByClientId(clientId, token);

            return issue == null ? null : issue.Id == 0 ? null : issue.Id.ToString();
        }

        /// <summary>
        /// Like CreateRelatableRecordForItemIdentifier but keyed by a bare Guid. The project
        /// identifier does not affect the lookup.
        /// </summary>
        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, ProjectIdentifier identifier, CancellationToken token)
        {
            var issue = await _issueRepository.ReadByClientId(clientId, token);
            var statusConverter = new IssueStateToStringConverter();

            return issue == null ? null : CreateRelatedFromIssue(issue, statusConverter);
        }
    }
}
