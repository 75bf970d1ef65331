/*
 * Keeps locally stored issues in step with the server in both directions. Pulling reads a
 * project's issue list, optionally as a filtered page, and merges the lookups, attachments,
 * participants and issues it carries into their repositories. It then reads the project's issue
 * settings. For one issue, it pulls core data, related records, comments and highlight activity
 * logs in turn. Pushing takes the base class push lock, reads every pending issue, groups the
 * issues by project and posts creates, edits and deletes as one batch per project, while workflow
 * transitions go one at a time to PUT endpoints. Each server response either refreshes the local
 * row and clears its team errors or records errors. Once the lock is taken, every push exit goes
 * through FinishPush, except a failing pending read, which releases the lock and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.Relations;
using Field.Mobile.Common;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.IssueModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Field.Models.PullQueryParams;
using Field.Models.RelationshipManagement;
using Unity;
using DralaRix.Telemetry;
using IssueState = Field.Models.Enums.IssueState;

namespace Field.Mobile.IssueModule.Sync.Processors
{
    /// <summary>
    /// Sync processor for the Issue entity, built on the base processor that supplies Repository,
    /// logging, fetch helpers, REST access, events and the push lock used below.
    /// </summary>
    public class IssueSyncProcessor
        : BaseSyncProcessor<IIssueRepository, Issue>, IIssueSyncProcessor
    {
        #region Dependencies

        /// <summary>
        /// Unity sets these properties by property injection after construction, so they stay null
        /// on an instance built outside the container.
        /// </summary>
        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IDistributionGroupRepository DistributionGroupRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public IDocumentTypeRepository DocumentTypeRepository { get; set; }

        [Dependency]
        public IStatusCodeRepository StatusCodeRepository { get; set; }

        [Dependency]
        public ISpecSectionRepository SpecSectionRepository { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        [Dependency]
        public IIssueProjectSettingsRepository IssueProjectSettingsRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateRepository WorkflowActionRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateParticipantRepository WorkflowActionParticipantRepository { get; set; }

        [Dependency]
        public ICommentRepository CommentRepository { get; set; }

        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }

        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        [Dependency]
        public IEnterpriseService EnterpriseService { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        #endregion //Dependencies

        #region Pull Methods

        /// <summary>
        /// Needs a ProjectIdentifier as the parameter, and the cast throws for any other type. The
        /// list is pulled without search parameters, so the merge is a full, non-paginated one, and
        /// the settings are fetched afterwards whatever the list outcome.
        /// </summary>
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var projectIdentifier = (ProjectIdentifier)parameter;
            // An empty identifier has nothing to build an endpoint from, so the whole pull is
            // skipped with only a log line.
            if (projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log($"[IssueSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
                return;
            }

            await PullIssueList(projectIdentifier, userRequested, token);

            await PullIssueProjectSettings(projectIdentifier, userRequested, token);
        }

        /// <summary>
        /// Base class hook for the list endpoint; the identifier must be a ProjectIdentifier and
        /// gets the "issues" segment appended.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "issues");
        }

        /// <summary>
        /// Turns paging, sort, search and filter options into a query string. With no options the
        /// result is empty, so the plain list endpoint is called. Example: Skip 20, Top 10, search
        /// "pipe leak" gives
        /// "?skip=20&amp;top=10&amp;orderBy=…&amp;isDescendingOrderBy=False&amp;titleQuery=pipe+leak"
        /// followed by the filter terms.
        /// </summary>
        private async Task<string> GetRequestQueryParams(PaginatedPullQueryParams<IssueListFilter> pullSearchParams)
        {
            if (pullSearchParams is null)
            {
                return "";
            }

            var queryParams = new List<string>();
            queryParams.Add($"skip={pullSearchParams.Skip}");
            queryParams.Add($"top={pullSearchParams.Top}");
            // The sort option is sent as a table column name produced by EnumConverter, not as the
            // enum's own name.
            queryParams.Add($"orderBy={EnumConverter.SortOptionToTableColumnString(pullSearchParams.Sort)}");
            queryParams.Add($"isDescendingOrderBy={pullSearchParams.IsDescendingingSort}");

            if (!string.IsNullOrEmpty(pullSearchParams.Search))
            {
                // UrlEncode escapes the free text, so spaces and characters such as & cannot break
                // the query.
                queryParams.Add($"titleQuery={System.Web.HttpUtility.UrlEncode(pullSearchParams.Search)}");
            }

            var filter = pullSearchParams.EntityFilter;
            if (filter is object)
            {
                // Each selected state becomes its own repeated stateFilter key, sent as the enum's
                // integer value. Types are handled the same way with typeFilter.
                foreach (var state in filter?.States ?? new List<IssueState>())
                {
                    queryParams.Add($"stateFilter={(int)state}");
                }
                foreach (var type in filter?.Types ?? new List<long>())
                {
                    queryParams.Add($"typeFilter={type}");
                }
                // The server filters on organization names, so each id is resolved through
                // EnterpriseService one await at a time before its name is encoded and added.
                foreach (var organizationId in filter?.Organizations ?? new List<int>())
                {
                    var organization = await EnterpriseService.GetOrganizationById(organizationId);
                    queryParams.Add($"organizationNameFilters={System.Web.HttpUtility.UrlEncode(organization.OrganizationName)}");
                }
                // The due date filter is only added when a DueDate object exists, and
                // QueryParamHelper turns its type and range into a single value.
                if (filter.DueDate is object)
                {
                    queryParams.Add($"dateFilter={QueryParamHelper.DueDateFilter(filter.DueDate.FilterType, filter.DueDate.FromDate, filter.DueDate.ToDate)}");
                }
            }
            else
            {
                // With paging but no entity filter, an explicit dateFilterType=0 is sent instead
                // of any filter keys.
                queryParams.Add("dateFilterType=0");
            }

            string queryParamsString = string.Join("&", queryParams);
            return $"?{queryParamsString}";

        }

        /// <summary>
        /// Fetches one page or the full list, stores the lookups each issue refers to, then merges
        /// attachments, participants and issues against the project's local rows. Returns the
        /// server's total count for the query rather than the page size, or 0 on any failure, so
        /// callers can page on.
        /// </summary>
        public async Task<int> PullIssueList(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token, PaginatedPullQueryParams<IssueListFilter> searchParams = null)
        {
            var requestQueryParams = await GetRequestQueryParams(searchParams);

            string requestUri = GetRequestUri(projectIdentifier);

            requestUri += requestQueryParams;

            // TryFetchRemoteEntities takes the list sync delay setting and the userRequested flag.
            // Its Key carries the failure kind and its Result is null when nothing usable came
            // back.
            var result = await TryFetchRemoteEntities<EntitiesAndEntireRemoteCount<ExpandedIssueDto>>(
                requestUri,
                "Issue list",
                AppSettingService.SyncDelay.IssueListSyncDelaySeconds,
                token,
                userRequested).ConfigureAwait(false);

            // Local issues are read before the error check because the NotFound branch below needs
            // them.
            var localIssues = await Repository.ReadAllIssuesByProjectId(projectIdentifier.ProjectId, token).ConfigureAwait(false);

            // NotifyIfErrorOccured returns true when the fetch failed. If the server reports the
            // project's issue list as not found, every local issue of that project is deleted
            // before returning 0.
            if (NotifyIfErrorOccured(result.Key, new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.Issue), "IssueList", userRequested))
            {
                if (result.Key == FailedSyncKey.NotFound)
                {
                    foreach (var li in localIssues)
                    {
                        await Repository.Delete(li, token).ConfigureAwait(false);
                    }
                }

                Logger.Log($"Unsuccessful fetch for project {projectIdentifier.ProjectId} IssueList");
                return 0;
            }

            var results = result.Result;

            if (results == null)
            {
                Logger.Log("Not merging results from Project Issues fetch since exception was thrown");
                return 0;
            }

            // Materialized once, because the lookups, attachments and issues below are all derived
            // from the same list.
            var expandedIssues = results.Entities.ToList();

            var remoteContacts = new List<Contact>();
            var remoteDistributionGroups = new List<DistributionGroup>();
            var remoteParticipants = new List<Participant>();
            var remoteDocumentTypes = new List<DocumentType>();
            var remoteSpecSections = new List<SpecSection>();
            var remoteStatusCodes = new List<StatusCode>();
            var remoteAttachments = new List<Attachment>();
            // Every issue DTO may carry nested contacts, groups, participants and attachments,
            // plus at most one document type, spec section and status code. All of these are
            // pooled across the page so each repository gets one call.
            foreach (var dto in expandedIssues)
            {
                var contacts = dto.ContactDtos?.Select(Contact.MapFromDto)?.ToList()
                               ?? new List<Contact>();
                remoteContacts.AddRange(contacts);


                var distributionGroups = dto.DistributionGroupDtos?.Select(DistributionGroup.MapFromDto)?.ToList()
                                         ?? new List<DistributionGroup>();
                remoteDistributionGroups.AddRange(distributionGroups);

                var participants = dto.ParticipantDtos?.Select(Participant.MapFromDto)?.ToList()
                                   ?? new List<Participant>();
                remoteParticipants.AddRange(participants);

                // Each attachment is mapped with its owning issue's ClientId, which ties the
                // attachment row to the local issue.
                var attachments = dto.AttachmentDtos?.Select(x => Attachment.MapFromDto(x, dto.IssueDto.ClientId))?.ToList()
                                  ?? new List<Attachment>();
                remoteAttachments.AddRange(attachments);

                if (dto.DocumentTypeDto != null)
                {
                    // The DTO is stamped with the "ISSUE" category before mapping, so the stored
                    // document type carries that category. The DTO itself is changed in place.
                    dto.DocumentTypeDto.CategoryCode = "ISSUE";
                    remoteDocumentTypes.Add(DocumentType.MapFromDto(dto.DocumentTypeDto));
                }

                if (dto.SpecSectionDto != null)
                {
                    remoteSpecSections.Add(SpecSection.MapFromDto(dto.SpecSectionDto));
                }

                if (dto.StatusCodeDto != null)
                {
                    remoteStatusCodes.Add(StatusCode.MapFromDto(dto.StatusCodeDto));
                }
            }

            // Distinct relies on each model type's own equality, so a lookup shared by several
            // issues collapses to one row only if that equality treats the copies as equal.
            // Participants and attachments are not deduplicated.
            var distinctContacts = remoteContacts.Distinct().ToList();
            var distinctDistributionGroups = remoteDistributionGroups.Distinct().ToList();
            var distinctDocTypes = remoteDocumentTypes.Distinct().ToList();
            var distinctSpecSections = remoteSpecSections.Distinct().ToList();
            var distinctStatusCodes = remoteStatusCodes.Distinct().ToList();

            // Lookups are upserted before the issue merge, so merged issues refer to rows that
            // already exist.
            await ContactRepository.UpsertAll(distinctContacts, token).ConfigureAwait(false);
            await DistributionGroupRepository.UpsertAll(distinctDistributionGroups, token).ConfigureAwait(false);
            await DocumentTypeRepository.UpsertAll(distinctDocTypes, token).ConfigureAwait(false);
            await SpecSectionRepository.UpsertAll(distinctSpecSections, token).ConfigureAwait(false);
            await StatusCodeRepository.UpsertAll(distinctStatusCodes, token).ConfigureAwait(false);

            // True exactly when search parameters were given. The flag goes to all three merges so
            // they know the remote set is a page rather than the whole list.
            bool isPaginatedPull = searchParams is object;

            var localAttachments = await AttachmentRepository.ReadIssueAttachmentsForProject(projectIdentifier, token).ConfigureAwait(false);
            var attachmentMergeMessage = await AttachmentRepository.SimpleMergePerformant(localAttachments, remoteAttachments, token, isPaginatedPull, allowMultipleEntityValues: true).ConfigureAwait(false);
            Logger.Log(attachmentMergeMessage);

            var localParticipants = await ParticipantRepository.GetIssueParticipantsForProject(projectIdentifier, token).ConfigureAwait(false);
            var participantMergeResult = await ParticipantRepository.SimpleMergePerformant(localParticipants, remoteParticipants, token, isPaginatedPull, allowMultipleEntityValues: true).ConfigureAwait(false);
            Logger.Log(participantMergeResult);

            // Issues are mapped from the inner IssueDto only, because their nested data was
            // handled above.
            var remoteIssues = expandedIssues.Select(i => Issue.MapFromDto(i.IssueDto)).ToList();
            var issueMergeMessage = await Repository.SimpleMergePerformant(localIssues, remoteIssues, token, isPaginatedPull, allowMultipleEntityValues: true).ConfigureAwait(false);
            Logger.Log(issueMergeMessage);

            // Only a full list pull announces the list as synced; a paged or filtered pull stays
            // silent.
            if (!isPaginatedPull)
            {
                EventAggregator.GetEvent<IssueSyncSuccessfulEvent>().Publish(IssueSyncKey.IssueList);
            }

            return results.EntireRemoteCount;
        }

        /// <summary>
        /// Fetches the project's issue settings and merges them. A null result ends the method
        /// without merging or publishing, and unlike the list pull no error notification is raised
        /// here.
        /// </summary>
        private async Task PullIssueProjectSettings(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "issuesettings");

            var settingsResponse = await TryFetchRemoteEntities<IssueProjectSettingsDto>(
                requestUri,
                "Issue Project Settings",
                AppSettingService.SyncDelay.ProjectSettingsSyncDelaySeconds,
                token,
                userRequested).ConfigureAwait(false);

            var settingsResult = settingsResponse.Result;

            if (settingsResult == null)
            {
                Logger.Log("Not merging results from Issue project settings fetch since exception was thrown");
                return;
            }

            // The single DTO is wrapped in a list because the merge method takes a collection.
            await IssueProjectSettingsRepository.MergeIssueProjectSettingsDtos(new List<IssueProjectSettingsDto>() { settingsResult }, token).ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.IssueSettings);
        }

        #endregion //Pull Methods

        /// <summary>
        /// Refreshes one issue in four steps: core data, related records, comments and highlight
        /// activity logs. Each step logs and returns on its own failure without throwing, so later
        /// steps still run.
        /// </summary>
        public async Task PullItem(ProjectItemIdentifier issueIdentifier, bool userRequested, CancellationToken token)
        {
            var existedIssue = await Repository.ReadExpandedIssue(issueIdentifier, token).ConfigureAwait(false);
            // A local copy with unsent edits, a pending delete or a send error is left untouched,
            // so a pull cannot overwrite local changes that have not reached the server.
            if (existedIssue is object && (existedIssue.IsPendingSend || existedIssue.IsPendingDelete || existedIssue.HasSendError))
            {
                return;
            }

            // This check runs after the pending check. An id of 0 with pending local changes
            // returns quietly, while one without pending changes publishes NotSyncingEvent and
            // then throws.
            if (issueIdentifier.ItemId == 0)
            {
                EventAggregator.GetEvent<NotSyncingEvent>().Publish();
                throw new ArgumentException($"Issue Id is 0");
            }

            await PullCoreDataAsync(issueIdentifier, userRequested, token).ConfigureAwait(false);

            await PullRelatedRecords(issueIdentifier, token).ConfigureAwait(false);

            await PullComments(issueIdentifier, userRequested, token).ConfigureAwait(false);

            await PullHighlightActivityLogs(issueIdentifier, userRequested, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the expanded issue, merges its nested data through MergeIssueData, then upserts
        /// the issue row and announces CoreData.
        /// </summary>
        private async Task PullCoreDataAsync(ProjectItemIdentifier issueIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(issueIdentifier);

            var response = await TryFetchRemoteEntities<ExpandedIssueDto>(
                requestUri,
                "ISSUE Core Data",
                AppSettingService.SyncDelay.ProjectIssueSyncDelaySeconds,
                token,
                userRequested).ConfigureAwait(false);

            var result = response.Result;
            // The error check runs even when a result exists; either a null result or a reported
            // error skips the merge.
            bool hasError = NotifyIfErrorOccured(response.Key, issueIdentifier, $"issue {issueIdentifier.ItemId} core data", userRequested);

            if (result is null || hasError)
            {
                Logger.Log($"Not merging results from issue core data ({issueIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            // Related records are merged before the issue row is upserted, so the issue never
            // points at lookups that are not stored yet.
            // The server DTO carries no local ClientId of its own for this pull. Copying the
            // caller's ClientId makes the upsert match the existing local row instead of adding a
            // second one.
            result.IssueDto.ClientId = issueIdentifier.ItemClientId;

            await MergeIssueData(result, token).ConfigureAwait(false);

            var issue = Issue.MapFromDto(result.IssueDto);
            await Repository.Upsert(issue, token).ConfigureAwait(false);

            EventAggregator.GetEvent<IssueSyncSuccessfulEvent>().Publish(IssueSyncKey.CoreData);
        }

        /// <summary>
        /// Fetches highlight activity logs and upserts each log and its properties one at a time.
        /// Local logs missing from the response are therefore kept, since no merge removes them.
        /// </summary>
        private async Task PullHighlightActivityLogs(ProjectItemIdentifier issueIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(issueIdentifier, "highlightActivityLogs");

            var response = await TryFetchRemoteEntities<List<ActivityLogDto>>(
                requestUri,
                "Issue HighlightActivityLogs",
                AppSettingService.SyncDelay.ActivityLogsSyncDelaySeconds,
                token,
                userRequested).ConfigureAwait(false);

            var result = response.Result;

            if (result is null)
            {
                Logger.Log($"Not Merging results from issue HighlightActivityLogs ({issueIdentifier.ItemId}) fetch because exception was thrown");
                return;
            }

            // All properties from all logs are flattened into one list, and they are upserted
            // before the logs that own them.
            var activityLogPropertiesList = new List<ActivityLogProperty>();
            foreach (var r in result)
            {
                var activityLogProperties = r.Properties.Select(a => ActivityLogProperty.MapFromDto(a)).ToList();
                activityLogPropertiesList = activityLogPropertiesList.Concat(activityLogProperties).ToList();
            }

            foreach (var a in activityLogPropertiesList)
            {
                await ActivityLogPropertyRepository.Upsert(a, token);
            }

            var activityLogs = result.Select(ActivityLog.MapFromDto).ToList();
            foreach (var a in activityLogs)
            {
                await ActivityLogRepository.Upsert(a, token);
            }

            EventAggregator.GetEvent<IssueSyncSuccessfulEvent>().Publish(IssueSyncKey.HighlightActivityLogs);
        }

        /// <summary>
        /// Related records come from a POST to a shared relations endpoint with the issue's ids as
        /// strings, not through TryFetchRemoteEntities, so no sync delay or userRequested handling
        /// applies here.
        /// </summary>
        private async Task PullRelatedRecords(ProjectItemIdentifier issueIdentifier, CancellationToken token)
        {
            var relatedEntityRequest = new RelatedEntityRequestDto
            {
                BusinessUnitId = issueIdentifier.BusinessUnitId,
                EnterpriseId = issueIdentifier.EnterpriseId,
                EntityId = issueIdentifier.ItemId.ToString(),
                EntityTypeId = ((int)WorkItemEntityType.Issue).ToString(),
                ProjectId = issueIdentifier.ProjectId,
            };

            string requestUri = RequestUriBuilder.BuildEndpoint("relations", "RelatedEntities");
            MobileResponse<RelatedEntitiesDto> response =
                await RestService.Post<RelatedEntityRequestDto, MobileResponse<RelatedEntitiesDto>>(requestUri, relatedEntityRequest, token).ConfigureAwait(false);

            var result = response?.Result;

            // A null response is treated as an error. A response that has no error but a null
            // result is merged as an empty remote list instead of being skipped.
            if (result is null)
            {
                response ??= new MobileResponse<RelatedEntitiesDto> { HasError = true };
                if (response.HasError)
                {
                    Logger.Log($"Not merging results from submittal related records ({issueIdentifier.ItemId}) fetch since exception was thrown");
                    return;
                }

                result = new RelatedEntitiesDto();
                result.RelatedEntities = new List<RelatedEntityDto>();
            }

            // Local records are read for this issue's server id as a string, matching the EntityId
            // format used when the remote records are mapped.
            var localRecords = await RelatedRecordRepository.ReadRelatedRecordsForEntity(issueIdentifier.ItemId.ToString(), WorkItemEntityType.Issue, true, token).ConfigureAwait(false);
            var remoteRecords = result.RelatedEntities.Select(dto => RelatedRecord.MapFromDto(issueIdentifier.ItemId.ToString(), (int)WorkItemEntityType.Issue, dto)).ToList();

            var mergeResult = await RelatedRecordRepository.SimpleMerge(localRecords, remoteRecords, token).ConfigureAwait(false);

            Logger.Log(mergeResult);

            EventAggregator.GetEvent<IssueSyncSuccessfulEvent>().Publish(IssueSyncKey.RelatedRecords);
        }

        /// <summary>
        /// Pulls the issue's comments together with their contacts. Contacts are merged first so
        /// that comment authors exist locally when the comments are stored.
        /// </summary>
        private async Task PullComments(ProjectItemIdentifier issueIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(issueIdentifier, "comments");

            var response = await TryFetchRemoteEntities<ExpandedCommentListDto>(
                requestUri,
                "Issue Comments",
                AppSettingService.SyncDelay.IssueCommentsSyncDelaySeconds,
                token,
                userRequested).ConfigureAwait(false);

            var result = response.Result;

            if (result is null)
            {
                Logger.Log($"Not merging results from issue comments ({issueIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            await ContactRepository.MergeDtos(result.Contacts, token).ConfigureAwait(false);

            // The merge covers only comments of this issue id with the Issue comment type, so
            // other entities' comments are unaffected.
            var localComments = await CommentRepository.ReadComments(issueIdentifier.ItemId, CommentEntityType.Issue, token).ConfigureAwait(false);
            var commentResults = result.Comments.Select(Comment.MapFromDto);

            var commentsMergeResultMsg = await CommentRepository.SimpleMerge(localComments, commentResults.ToList(), token).ConfigureAwait(false);

            Logger.Log(commentsMergeResultMsg);

            EventAggregator.GetEvent<IssueSyncSuccessfulEvent>().Publish(IssueSyncKey.Comments);
        }

        #region Push Methods

        /// <summary>
        /// Returns NothingToPush without work if another push holds the lock, if nothing is
        /// pending, or if the device is offline. Otherwise it hands the pending issues to
        /// StartPushAsync.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();

            if (!pushLockObtained)
            {
                return FinishPush(PushResultType.NothingToPush, "[ISSUE.PUSH] Push already running. Ignoring new push request.");
            }

            List<Issue> pendingIssues;
            try
            {
                // If reading pending issues throws, the lock is released here before the rethrow,
                // because FinishPush is never reached on this path.
                pendingIssues = await Repository.ReadAllIssuesPendingSync(token).ConfigureAwait(false);
            }
            catch
            {
                ReleasePushLock();
                throw;
            }
            if (!pendingIssues.Any())
            {
                return FinishPush(PushResultType.NothingToPush, "[ISSUE.PUSH] No dirty records to push");
            }

            // The connection check uses CancellationToken.None, so the caller's token cannot cut
            // it short.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NothingToPush, "[ISSUE.PUSH] Offline. Push aborted.");
            }

            return await StartPushAsync(pendingIssues, token);
        }

        /// <summary>
        /// Processes one project group at a time. Workflow transitions are sent immediately, while
        /// plain creates, edits and deletes are collected into a single batch POST per project.
        /// Cancellation and any other exception end the whole push as Failure, and a
        /// ServerErrorException only fails the current project's batch.
        /// </summary>
        private async Task<PushResult> StartPushAsync(List<Issue> pendingIssues, CancellationToken token)
        {
            Logger.Log("[ISSUE.PUSH] Push starting...");
            try
            {
                // Issues are grouped by ProjectId, because the POST endpoint is project-scoped and
                // each project gets one batch.
                var issuesByProject = pendingIssues.GroupBy(i => i.ProjectId).ToList();

                foreach (var issueGroup in issuesByProject)
                {
                    var firstIssue = issueGroup.FirstOrDefault();
                    if (firstIssue is null)
                    {
                        continue;
                    }

                    // The project identifier for the whole group is built from its first issue.
                    var projectIdentifier = new ProjectIdentifier(firstIssue);
                    var issueDtosToPost = new List<ExpandedIssueDto>();
                    var issuesToBeDeleted = new List<Issue>();
                    foreach (var currIssue in issueGroup)
                    {
                        var issueDto = Issue.MapToDto(currIssue);
                        // ClientId.Value assumes the mapped DTO always has a ClientId.
                        // Participants are looked up by that ClientId, so participants of issues
                        // not yet on the server are included.
                        var participants = await ParticipantRepository.GetParticipantsByEntityClientId(issueDto.ClientId.Value, ParticipantEntityType.Issue, token);

                        var dtoForSending = new ExpandedIssueDto
                        {
                            IssueDto = issueDto,
                            ParticipantDtos = participants?.Select(Participant.MapToDto).ToList(),
                        };

                        // A pending send with a stored workflow action goes straight to its
                        // workflow endpoint and never joins the batch. Without an action, Id 0
                        // means the server has never seen the issue (Create), and any other Id
                        // means Edit.
                        if (currIssue.IsPendingSend)
                        {
                            var workflowAction = await WorkflowActionRepository.GetByEntityId(currIssue.Id, WorkItemEntityType.Issue, token).ConfigureAwait(false);
                            if (workflowAction != null)
                            {
                                await DoWorkflowActionUpdate(workflowAction, dtoForSending, currIssue, token).ConfigureAwait(false);
                            }
                            else
                            {
                                dtoForSending.SyncAction = currIssue.Id == 0 ? SyncAction.Create : SyncAction.Edit;
                                issueDtosToPost.Add(dtoForSending);
                            }
                        }
                        else if (currIssue.IsPendingDelete)
                        {
                            // A delete is only sent for issues that have a server id. Those issues
                            // are also remembered so their results can be told apart from create
                            // and edit results below.
                            if (currIssue.Id != 0)
                            {
                                dtoForSending.SyncAction = SyncAction.Delete;
                                issuesToBeDeleted.Add(currIssue);
                                issueDtosToPost.Add(dtoForSending);
                            }
                            else
                            {
                                //If its a create and then delete, dont sent to server
                                await Repository.Delete(currIssue, token).ConfigureAwait(false);
                            }
                        }
                    }

                    Logger.Log($"[ISSUE.PUSH] Posting {issueDtosToPost.Count} for project ID {projectIdentifier.ProjectId}");
                    // A group that ended with only workflow sends or local-only deletes has
                    // nothing to post, so the POST is skipped.
                    if (!issueDtosToPost.Any())
                    {
                        continue;
                    }

                    try
                    {
                        var postUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "issues");
                        // One response comes back per posted DTO, and each is handled on its own.
                        var results = await RestService.Post<List<ExpandedIssueDto>, List<MobileResponse<IssueDto>>>(postUri, issueDtosToPost, token).ConfigureAwait(false);
                        foreach (var result in results)
                        {
                            // after a post, the server will leave the server id on the object after a save, but we need to upsert that ClientId to all its children objects
                            if (result.Result?.ClientId != null)
                            {
                                // The server id is copied onto attachments, relationships and
                                // related records that were created offline against this issue's
                                // ClientId. This happens for every result that carries a ClientId,
                                // whether or not the result reports an error.
                                await UpdatePendingAttachmentsEntityId(result.Result.ClientId.Value, result.Result.Id, token);
                                await UpdatePendingRelationshipsEntityId(result.Result.ClientId.Value, result.Result.Id, token);
                                await UpdatePendingRelatedRecordsEntityId(result.Result.ClientId.Value, result.Result.Id, token);
                            }

                            // A result whose server id matches a remembered delete is a delete
                            // confirmation; any other result, including one with a null Result, is
                            // processed as a create or edit outcome.
                            var issueOnServerSide = result.Result == null ? null
                                : issuesToBeDeleted.SingleOrDefault(x => x.Id != 0 && x.Id == result.Result.Id);

                            if (issueOnServerSide is null)
                            {
                                // No local Issue is passed, so ProcessPushSuccess builds its
                                // identifier with a default ProjectIdentifier.
                                await ProcessPushResult(result, "posting", null, token);
                            }
                            else if (!result.HasError)
                            {
                                if (result.Result?.ClientId != null)
                                {
                                    await TeamErrorRepository.DeleteItemTeamErrors(result.Result.ClientId.Value, token).ConfigureAwait(false);
                                }

                                // The local row to delete is rebuilt from the server's reply,
                                // after that issue's team errors are cleared.
                                var issueToBeDeleted = Issue.MapFromDto(result.Result);
                                await Repository.Delete(issueToBeDeleted, token).ConfigureAwait(false);
                            }
                        }

                        // Related records marked pending by UpdatePendingRelatedRecordsEntityId
                        // above are pushed right away through their own processor.
                        await SyncManager.ProcessorPush(typeof(IRelatedRecordSyncProcessor)).ConfigureAwait(false);

                        EventAggregator.GetEvent<DeleteEntityEvent>().Publish(projectIdentifier);
                    }
                    catch (ServerErrorException)
                    {
                        // A server error fails the whole batch, so every issue that was posted
                        // gets a generic team error. Workflow sends made earlier in the loop are
                        // not affected.
                        foreach (var issue in issueDtosToPost)
                        {
                            await ProcessServerError(issue.IssueDto, token);
                        }
                    }
                }

                return FinishPush(PushResultType.Success, "[ISSUE.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is not logged as an exception, but listeners still get the failed
                // post state with an empty identifier.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.Failure, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.Failure, e.Message);
            }
        }

        /// <summary>
        /// Gives pending attachments of a newly created issue the server id in place of the
        /// ClientId link they had. Only attachments still pending send are touched, and a null list
        /// is skipped.
        /// </summary>
        private async Task UpdatePendingAttachmentsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(clientId, AttachmentEntityType.Issue, token).ConfigureAwait(false);

            if (pendingAttachments != null)
            {
                foreach (var pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>
                    {
                        {AttachmentEntityType.Issue, newEntityId.ToString() }
                    });
                }

                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only Issue relationships whose RelatedEntityId is still 0 get the new server id;
        /// relationships already pointing at a server id are left alone.
        /// </summary>
        private async Task UpdatePendingRelationshipsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var relationships = await RelationshipRepository.GetAllRelationshipsByRelatedEntityClientId(clientId, token);
            var pendingRelationships = relationships.Where(r => r.RelatedEntityId == 0 && r.RelatedEntityType == EntityType.Issue).ToList();
            foreach (var pendingRelationship in pendingRelationships)
            {
                pendingRelationship.RelatedEntityId = newEntityId;
            }

            await RelationshipRepository.UpsertAll(pendingRelationships, token);
        }

        /// <summary>
        /// Related records with a blank EntityId get the server id as a string and are flagged
        /// pending send, which makes the related record push after the batch send them.
        /// </summary>
        private async Task UpdatePendingRelatedRecordsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var relatedRecords = await RelatedRecordRepository.ReadRelatedRecordsForEntityByClientId(clientId, WorkItemEntityType.Issue, true, token);
            var pendingRelatedRecords = relatedRecords.Where(rr => string.IsNullOrWhiteSpace(rr.EntityId)).ToList();
            foreach (var pendingRelatedRecord in pendingRelatedRecords)
            {
                pendingRelatedRecord.EntityId = newEntityId.ToString();
                pendingRelatedRecord.IsPendingSend = true;
            }

            await RelatedRecordRepository.UpsertAll(pendingRelatedRecords, token);
        }

        /// <summary>
        /// Sends a non-send workflow transition as a PUT to ".../workflowaction/{type}", where type
        /// is the WorkflowActionType integer, with the action's participants as assignments.
        /// Exceptions are logged and reported through the post state event instead of stopping the
        /// push.
        /// </summary>
        private async Task PutWorkflowActionUpdate(WorkflowActionUpdate workflowAction, Issue issue, int workflowActionType, CancellationToken token)
        {
            var issueIdentifier = new ProjectItemIdentifier(issue);
            var workflowParticipants = await WorkflowActionRepository.GetParticipantsByEntityId(issue.Id, WorkItemEntityType.Issue, token).ConfigureAwait(false);

            var workflowActionDto = WorkflowActionUpdate.MapToIssueDto(workflowAction);
            workflowActionDto.ParticipantAssignments = workflowParticipants?.Select(x => new AssignmentDto
            {
                Id = x.AssignmentId,
                Type = (short)x.AssignmentType,
            }).ToList();

            // A responsible assignment whose Id is Guid.Empty is dropped, so the server never
            // receives an assignment without an assignee.
            if (workflowActionDto.ResponsibleAssignment != null && workflowActionDto.ResponsibleAssignment.Id == Guid.Empty)
            {
                workflowActionDto.ResponsibleAssignment = null;
            }

            try
            {
                var uri = RequestUriBuilder.BuildEndpoint(issueIdentifier, "workflowaction");
                uri = $"{uri}/{workflowActionType}";

                var result = await RestService.Put<IssueWorkflowActionDto, MobileResponse<ExpandedIssueDto>>(uri, workflowActionDto, token).ConfigureAwait(false);

                // The "Close" label only appears in the error log line, for every action type.
                await ProcessWorkflowStateChangeResult(result, workflowAction, workflowParticipants, issue, "Close", token).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, issueIdentifier, false));
            }
        }

        private async Task DoWorkflowActionUpdate(WorkflowActionUpdate workflowAction, ExpandedIssueDto issueDto, Issue issue, CancellationToken token)
        {
            var issueIdentifier = new ProjectItemIdentifier(issue);
            // The target workflow state picks the endpoint. Opened (a draft sent) uses the send
            // endpoint with the full issue; every other state is a workflow action PUT with an action type.
            switch ((IssueState)workflowAction.WorkflowState)
            {
                // The send endpoint receives the full expanded DTO built in StartPushAsync,
                // including participants, and replies with a plain IssueDto.
                case IssueState.Opened:
                    var sendUri = RequestUriBuilder.BuildEndpoint(issueIdentifier, "send");

                    try
                    {
                        var sendResult = await RestService.Put<ExpandedIssueDto, MobileResponse<IssueDto>>(sendUri, issueDto, token).ConfigureAwait(false);

                        await ProcessWorkflowStateChangeResult(sendResult, workflowAction, issue, "Send", token).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        LogException(e);
                        EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, issueIdentifier, false));
                    }

                    break;
                case IssueState.Closed:

                    await PutWorkflowActionUpdate(workflowAction, issue, (int)WorkflowActionType.Close, token);
                    break;
                case IssueState.Forwarded:

                    await PutWorkflowActionUpdate(workflowAction, issue, (int)WorkflowActionType.Forward, token);
                    break;
                case IssueState.Assigned:
                    await PutWorkflowActionUpdate(workflowAction, issue, (int)WorkflowActionType.Assign, token);
                    break;
                case IssueState.Responded:
                    await PutWorkflowActionUpdate(workflowAction, issue, (int)WorkflowActionType.Respond, token);
                    break;
                case IssueState.Completed:
                    await PutWorkflowActionUpdate(workflowAction, issue, (int)WorkflowActionType.MarkComplete, token);
                    break;
                // This throw is not caught in this method, so it reaches the catch-all in
                // StartPushAsync and ends the push as Failure for all issues and projects not yet
                // handled.
                default:
                    throw new NotImplementedException("Currently only Issue states [Opened] are handled as puts");
            }
        }

        /// <summary>
        /// Handles workflow action PUT replies, which carry an expanded issue. On success the
        /// nested data is merged and the action and its participants are removed before the issue
        /// row is refreshed. A "Not Found" error message drops the action and the local issue, and
        /// any other error records team errors.
        /// </summary>
        private async Task ProcessWorkflowStateChangeResult(MobileResponse<ExpandedIssueDto> result, WorkflowActionUpdate workflowAction,
            List<WorkflowActionUpdateParticipant> participants, Issue changedIssue, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await MergeIssueData(result.Result, token);
                await WorkflowActionRepository.Delete(workflowAction, token);
                await WorkflowActionParticipantRepository.DeleteMany(participants, token);

                await ProcessPushSuccess(result.Result.IssueDto, changedIssue, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await WorkflowActionRepository.Delete(workflowAction, token);
                await ProcessNotFoundError(changedIssue, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Overload for the send endpoint, whose reply is a plain IssueDto. There is no nested data
        /// to merge and no participant rows to delete, and otherwise it branches the same way as
        /// the overload above.
        /// </summary>
        private async Task ProcessWorkflowStateChangeResult(MobileResponse<IssueDto> result, WorkflowActionUpdate workflowAction,
            Issue changedIssue, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await WorkflowActionRepository.Delete(workflowAction, token);
                await ProcessPushSuccess(result.Result, changedIssue, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await WorkflowActionRepository.Delete(workflowAction, token);
                await ProcessNotFoundError(changedIssue, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Treats a server "Not Found" as the issue having been deleted remotely. The local row and
        /// its team errors are removed, and the same post state flags as a successful push are
        /// published.
        /// </summary>
        private async Task ProcessNotFoundError(Issue deletedIssue, CancellationToken token)
        {
            Logger.Log($"[ISSUE.PUSH] Updating {deletedIssue} as deleted");

            await Repository.Delete(deletedIssue, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedIssue.ClientId, token).ConfigureAwait(false);
            var identifier = new ProjectItemIdentifier(deletedIssue.Id, deletedIssue.ClientId, WorkItemEntityType.Issue);
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, identifier, false));
        }

        /// <summary>
        /// The batch POST path calls this with a null issue, so the success handler has no project
        /// to attach.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<IssueDto> result, string action, Issue issue, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, issue, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Writes the server's copy over the local issue, clears its team errors and stamps
        /// participants with the server id. The identifier falls back to Guid.Empty without a
        /// ClientId and to a default ProjectIdentifier without an issue.
        /// </summary>
        private async Task ProcessPushSuccess(IssueDto issueDto, Issue issue, CancellationToken token)
        {
            Logger.Log($"[ISSUE.PUSH] Updating {issueDto} as sent");

            var issueToUpdate = Issue.MapFromDto(issueDto);
            await Repository.UpdateFromServer(issueToUpdate, token).ConfigureAwait(false);

            await TeamErrorRepository.DeleteItemTeamErrors(issueToUpdate.ClientId, token).ConfigureAwait(false);

            var projectItemIdentifier = new ProjectItemIdentifier(issueDto.Id, issueDto.ClientId ?? Guid.Empty, WorkItemEntityType.Issue, issue == null ? default(ProjectIdentifier) : new ProjectIdentifier(issue));

            await ParticipantRepository.UpdateParticipantsWithEntityId(projectItemIdentifier, ParticipantEntityType.Issue, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, projectItemIdentifier, false));
        }

        /// <summary>
        /// Generic over the response payload so both IssueDto and ExpandedIssueDto replies share
        /// the same handling.
        /// </summary>
        private async Task ProcessPushError<T>(MobileResponse<T> result, string action, CancellationToken token)
        {
            Logger.Log($"[ISSUE.PUSH] Errors from {action}");

            var errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();
            if (errors != null && errors.Any())
            {
                // Only the issue named by the first error's ItemClientId is marked failed, so all
                // errors in one response are taken to belong to one issue. If there are no team
                // errors, no issue is marked failed, but telemetry and the failure event still
                // fire.
                var issueClientId = errors.First().ItemClientId;
                await Repository.UpdateFailedToSend(issueClientId, token).ConfigureAwait(false);

                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("IssueModule", "IssueSyncProcessor", "PushError");
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
        }

        /// <summary>
        /// Used when a whole batch fails with a server error. The issue is marked failed and gets
        /// one synthetic team error keyed by its own ClientId, so the failure shows up like any
        /// other send error.
        /// </summary>
        private async Task ProcessServerError(IssueDto issueDto, CancellationToken token)
        {
            Logger.Log("[ISSUE.PUSH] Server Error");

            var issueClientId = issueDto.ClientId.Value;
            await Repository.UpdateFailedToSend(issueClientId, token).ConfigureAwait(false);
            var errors = new List<TeamError> { new TeamError { ClientId = issueClientId, ItemClientId = issueClientId, Message = "Server Internal Error" } };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            var identifier = new ProjectItemIdentifier(issueDto.Id, issueClientId, WorkItemEntityType.Issue);
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier, false));
        }

        #endregion //Push Methods

        #region Other Methods
        /// <summary>
        /// A null read is treated as an empty list, so the answer is false rather than an
        /// exception.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var pendingIssues = await Repository.ReadAllIssuesPendingSync(token).ConfigureAwait(false) ?? new List<Issue>();

            return pendingIssues.Any();
        }

        /// <summary>
        /// Stores the lookups and child rows nested in an expanded issue: contacts, distribution
        /// groups, participants, attachments and the optional document type, spec section and
        /// status code. PullCoreDataAsync calls it before upserting the issue, and the workflow
        /// result handler calls it after a successful PUT.
        /// </summary>
        private async Task MergeIssueData(ExpandedIssueDto dto, CancellationToken token)
        {
            var contacts = dto.ContactDtos?.Select(Contact.MapFromDto)?.ToList()
                           ?? new List<Contact>();
            await ContactRepository.UpsertAll(contacts, token).ConfigureAwait(false);

            var distributionGroups = dto.DistributionGroupDtos?.Select(DistributionGroup.MapFromDto)?.ToList();
            await DistributionGroupRepository.UpsertAll(distributionGroups, token).ConfigureAwait(false);

            var participants = dto.ParticipantDtos?.Select(Participant.MapFromDto)?.ToList()
                               ?? new List<Participant>();
            // The identifier carries only the server id with an empty ClientId, so participants
            // and local attachments are matched by server id.
            var identifier = new ProjectItemIdentifier { ItemClientId = Guid.Empty, ItemId = dto.IssueDto.Id };
            await ParticipantRepository.Merge(participants, identifier, ParticipantEntityType.Issue, token).ConfigureAwait(false);

            var attachments = dto.AttachmentDtos?.Select(x => Attachment.MapFromDto(x, dto.IssueDto.ClientId))?.ToList();
            var localAttachments = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.Issue, token);
            await AttachmentRepository.SimpleMerge(localAttachments, attachments, token);

            // As in the list pull, the document type is stamped with the "ISSUE" category before
            // it is stored.
            if (dto.DocumentTypeDto != null)
            {
                dto.DocumentTypeDto.CategoryCode = "ISSUE";
                await DocumentTypeRepository.Upsert(DocumentType.MapFromDto(dto.DocumentTypeDto), token).ConfigureAwait(false);
            }

            if (dto.SpecSectionDto != null)
            {
                await SpecSectionRepository.Upsert(SpecSection.MapFromDto(dto.SpecSectionDto), token).ConfigureAwait(false);
            }

            if (dto.StatusCodeDto != null)
            {
                await StatusCodeRepository.Upsert(StatusCode.MapFromDto(dto.StatusCodeDto), token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Pending issues come first, followed by issues with send errors. The two lists are joined
        /// without deduplication.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingIssues = await Repository.ReadAllIssuesPendingSync(token).ConfigureAwait(false) ?? new List<Issue>();
            var erroredIssues = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false) ?? new List<Issue>();
            var syncingIssues = pendingIssues.Select(CreateSyncingEntityFromIssue).ToList();
            syncingIssues.AddRange(erroredIssues.Select(CreateSyncingEntityFromIssue));

            return syncingIssues;
        }

        /// <summary>
        /// Builds the sync status entry with the issue's Id in both id positions, together with its
        /// title, ClientId and EnterpriseId.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromIssue(Issue issue)
            => new SyncingEntity(issue, issue.Id, issue.Title, SyncableEntityType.Issue, issue.Id, issue.ClientId, WorkItemEntityType.Issue, issue.EnterpriseId);

        #endregion //Other Methods
    }
}
