/*
 * Manages issues in the mobile client's local store: paged and sorted list reads with stored
 * filters, lookups of attachments, comments, participants, settings and activity history, and
 * writes that record workflow actions and queue them for sending. Repository calls run under a
 * token linked from the caller's token and the Token inherited from BaseService, so cancelling
 * either one stops the call. Most methods turn an OperationCanceledException into an empty, null
 * or false result instead of throwing. Writes follow one order: change the issue, call
 * MarkForSending, upsert it along with any WorkflowActionUpdate and participant rows, publish a
 * Prism event, then call SyncManager.StartBackgroundPush. Ball-in-court and assigned-from/to
 * values come only from the issue's State and assignment ids, with no repository access.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Sync;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using Prism.Events;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Field.Strings;
using Field.Mobile.Common.Settings;
using DralaRix.Telemetry;
using Field.Mobile.IssueModule.Enums;

namespace Field.Mobile.IssueModule.Services
{
    /// <summary>
    /// Repositories and services arrive through Unity property injection, so none of them is set
    /// until the container builds up the instance. Public methods here only read those properties
    /// and keep no other state between calls.
    /// </summary>
    public class IssueService : BaseService, IIssueService
    {
        /// <summary>
        /// Each [Dependency] property is assigned by Unity after construction; calling a method on
        /// an instance that was created with new and not built up fails on the first repository
        /// use.
        /// </summary>
        [Dependency]
        public IIssueRepository IssueRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public IProjectService ProjectService { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public IIssueProjectSettingsRepository IssueSettingsRepository { get; set; }

        [Dependency]
        public IRoleByDocumentTypeRepository RoleDocumentTypeRepository { get; set; }

        [Dependency]
        public IUserByDocumentTypeRepository UserDocumentTypeRepository { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public IPageDialogService PageDialogService { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        [Dependency]
        public IRelatedRecordService RelatedRecordService { get; set; }

        [Dependency]
        public IWorkflowActionUpdateRepository WorkflowActionUpdateRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateParticipantRepository WorkflowActionUpdateParticipantRepository { get; set; }

        [Dependency]
        public ICommentRepository CommentRepository { get; set; }

        [Dependency]
        public IAppSettingService AppSettingsService { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }

        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        /// <summary>
        /// Holds the filter and sort stored for each project's issue list; the list reads and
        /// IsIssueInFilteredList fall back to it when the caller passes no filter.
        /// </summary>
        [Dependency]
        public IListFilterService FilterService { get; set; }

        /// <summary>
        /// Turns the BaseAssignment found by a document-type mapping into a full Assignment in
        /// GetDefaultResponsiblePartyForType.
        /// </summary>
        [Dependency]
        public IAssignmentService AssignmentService { get; set; }

        /// <summary>
        /// Returns one page of filtered issues plus the count of the whole filtered query, which
        /// the caller can use for paging. sortBy and isDescendingSort are used only when no query
        /// params are passed; supplied params keep their own Sort.
        /// </summary>
        public async Task<PagedEntitiesAndEntireQueryCount<Issue>> GetIssuesForProjectAsync(int projectId, SortOption sortBy, bool isDescendingSort, CancellationToken token = default, PaginatedPullQueryParams<IssueListFilter> issuesPaginatedPullQueryParams = null)
        {
            List<Issue> issueList = new();
            // Both results start empty so that cancellation returns a usable object. If
            // cancellation lands between the two repository reads, the page is filled but the
            // count stays 0.
            int entireQueryCount = 0;

            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The caller's params object is reused rather than copied, so the EntityFilter
                    // set below is written back onto it.
                    PaginatedPullQueryParams<IssueListFilter> issuePullParams = issuesPaginatedPullQueryParams ?? new()
                    {
                        Sort = sortBy,
                        IsDescendingingSort = isDescendingSort
                    };

                    // A filter already on the caller's params wins; otherwise the filter stored
                    // for this project's issue list is loaded. Both reads below use the same
                    // params, so the page and the count apply the same filter.
                    issuePullParams.EntityFilter = issuesPaginatedPullQueryParams?.EntityFilter ?? await FilterService.GetFilterForList<IssueListFilter>(projectId, WorkItemEntityType.Issue, linkedCts.Token).ConfigureAwait(false);
                    issueList = await IssueRepository.ReadFilteredIssuesByProjectId(projectId, issuePullParams, linkedCts.Token).ConfigureAwait(false);
                    entireQueryCount = await IssueRepository.ReadCountOfAllIssuesForProjectWithFilters(projectId, issuePullParams, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
            }

            return new PagedEntitiesAndEntireQueryCount<Issue>(issueList, entireQueryCount);
        }

        /// <summary>
        /// Reads the stored sort for the project's issue list, fetches one page with it, then sorts
        /// that page again in memory by the matching issue field. Any exception, not only
        /// cancellation, yields an empty list.
        /// </summary>
        public async Task<List<Issue>> GetFilteredIssuesForProjectAsync(int projectId, CancellationToken token = default, PaginatedPullQueryParams<IssueListFilter> pullQueryParams = null)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    List<Issue> orderedIssues = new();
                    // The stored sort comes back as a number and is cast to SortOption; a value
                    // with no case below falls to default and leaves the page in repository order.
                    SortOption currentSort = (SortOption)await FilterService.GetSortForList(projectId, WorkItemEntityType.Issue, linkedCts.Token);
                    bool isDescendingSort = await FilterService.IsDecendingSort(projectId, WorkItemEntityType.Issue, linkedCts.Token);
                    // GetIssuesForProjectAsync swallows its own cancellation, so a cancelled read
                    // arrives here as an empty or partial page, not as an exception.
                    var result = await GetIssuesForProjectAsync(projectId, currentSort, isDescendingSort, token, pullQueryParams).ConfigureAwait(false);
                    List<Issue> issues = result.PagedEntities;

                    switch (currentSort)
                    {
                        case SortOption.Created:
                            orderedIssues = isDescendingSort ? issues.OrderByDescending(x => x.CreatedDateTime).ToList() : issues.OrderBy(x => x.CreatedDateTime).ToList();
                            break;

                        case SortOption.Modified:
                            orderedIssues = isDescendingSort ? issues.OrderByDescending(x => x.UpdatedDateTime).ToList() : issues.OrderBy(x => x.UpdatedDateTime).ToList();
                            break;

                        case SortOption.Number:
                            // Number is a string, so StringsAsNumbersComparer is passed instead of
                            // the default ordinal string ordering.
                            orderedIssues = isDescendingSort ? issues.OrderByDescending(x => x.Number, new StringsAsNumbersComparer()).ToList() : issues.OrderBy(x => x.Number, new StringsAsNumbersComparer()).ToList();
                            break;

                        case SortOption.Due:
                            orderedIssues = isDescendingSort ? issues.OrderByDescending(x => x.DueByDate).ToList() : issues.OrderBy(x => x.DueByDate).ToList();
                            break;

                        case SortOption.None:
                        default:
                            orderedIssues = issues;
                            break;
                    }

                    return orderedIssues;
                }
                catch
                {
                    return new List<Issue>();
                }
            }
        }

        /// <summary>
        /// Returns the issues the repository reports as having a send error; cancellation gives an
        /// empty list.
        /// </summary>
        public async Task<List<Issue>> GetUnsentIssues(CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    List<Issue> errorIssues = await IssueRepository.GetAllRecordsWithSendError(linkedCts.Token).ConfigureAwait(false);

                    return errorIssues;
                }
                catch (OperationCanceledException)
                {
                    return new List<Issue>();
                }
            }
        }

        /// <summary>
        /// Reads the team errors stored under the issue's client id, the same key
        /// DeleteIssueAndRelatedErrors uses to remove them.
        /// </summary>
        public async Task<List<TeamError>> GetSyncErrorsForIssue(Guid issueClientId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    List<TeamError> errors = await TeamErrorRepository.GetItemTeamErrors(issueClientId, linkedCts.Token).ConfigureAwait(false);

                    return errors;
                }
                catch (OperationCanceledException)
                {
                    return new List<TeamError>();
                }
            }
        }

        /// <summary>
        /// Same repository read as GetUnsentIssues reduced to a flag; a null or empty result and
        /// cancellation all give false.
        /// </summary>
        public async Task<bool> UserHasErroredIssues(CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    List<Issue> erroredIssues = await IssueRepository.GetAllRecordsWithSendError(linkedCts.Token).ConfigureAwait(false);

                    return erroredIssues is not null && erroredIssues.Any();
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A missing issue, an issue not pending send, and cancellation all give false, so false
        /// does not prove the issue is synced.
        /// </summary>
        public async Task<bool> IsIssuePendingSync(long id, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    Issue issue = await IssueRepository.Read(id, linkedCts.Token).ConfigureAwait(false);

                    return issue is not null && issue.IsPendingSend;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes by server id only when the issue is found; an unknown id is a no-op with no
        /// error.
        /// </summary>
        public async Task DeleteIssue(long id, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    Issue issue = await IssueRepository.Read(id, linkedCts.Token).ConfigureAwait(false);

                    if (issue != null)
                    {
                        await IssueRepository.Delete(issue, linkedCts.Token).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Removes the issue by client id first, then its team errors. Cancellation between the two
        /// steps leaves errors whose issue is already gone.
        /// </summary>
        public async Task DeleteIssueAndRelatedErrors(Guid issueClientId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    await IssueRepository.DeleteByClientId(issueClientId, linkedCts.Token).ConfigureAwait(false);
                    await TeamErrorRepository.DeleteItemTeamErrors(issueClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Returns the id of whoever holds the issue now, by state. Draft gives the author's global
        /// user id, while the other states give an assignment id. Closed, null input and unlisted
        /// states give Guid.Empty.
        /// </summary>
        public Guid GetBallInCourtGusId(Issue issue)
        {
            Guid ballInCourtAssnId = Guid.Empty;

            if (issue is not null)
            {
                switch (issue.State)
                {
                    case IssueState.Draft:
                        ballInCourtAssnId = issue.AuthorGlobalUserId ?? Guid.Empty;
                        break;
                    case IssueState.Opened:
                    case IssueState.Forwarded:
                    case IssueState.Completed:
                        ballInCourtAssnId = issue.ResponsibleAssignmentId ?? Guid.Empty;
                        break;
                    case IssueState.Assigned:
                        ballInCourtAssnId = issue.ToAssignmentId ?? Guid.Empty;
                        break;
                    // When the issue is assigned to its To party, that party holds it; otherwise
                    // it goes back to the responsible party. Example: AssignedTo = To = T returns
                    // T; AssignedTo = R with To = T returns the Responsible id.
                    case IssueState.Responded:
                        ballInCourtAssnId = issue.AssignedToAssignmentId == issue.ToAssignmentId
                            ? issue.ToAssignmentId ?? Guid.Empty
                            : issue.ResponsibleAssignmentId ?? Guid.Empty;
                        break;
                    case IssueState.Closed:
                    default:
                        ballInCourtAssnId = Guid.Empty;
                        break;
                }
            }

            return ballInCourtAssnId;
        }

        /// <summary>
        /// Maps the issue's state to a BallInCourtState for the current view. There is no default
        /// branch, so states not listed, and null input, stay None.
        /// </summary>
        public BallInCourtState GetBallInCourtState(Issue issue)
        {
            BallInCourtState ballInCourtState = BallInCourtState.None;

            if (issue is not null)
            {
                switch (issue.State)
                {
                    case IssueState.Draft:
                        ballInCourtState = BallInCourtState.YouDraft;
                        break;
                    case IssueState.Opened:
                    case IssueState.Forwarded:
                    case IssueState.Completed:
                        ballInCourtState = BallInCourtState.You;
                        break;
                    case IssueState.Responded:
                        // This comparison uses the Responsible id, not the To id that
                        // GetBallInCourtGusId compares for the same state.
                        if(issue.AssignedToAssignmentId == issue.ResponsibleAssignmentId)
                        {
                            ballInCourtState = BallInCourtState.You;
                        } else
                        {
                            ballInCourtState = BallInCourtState.Others;
                        }
                        break;
                    case IssueState.Assigned:
                        ballInCourtState = BallInCourtState.Others;
                        break;
                    case IssueState.Closed:
                        ballInCourtState = BallInCourtState.None;
                        break;
                }
            }

            return ballInCourtState;
        }

        /// <summary>
        /// Returns null without touching the repository when the identifier has neither a server id
        /// nor a client id. Either one is enough to go on to ReadExpandedIssue.
        /// </summary>
        public async Task<Issue> GetExpandedIssueAsync(ProjectItemIdentifier issueIdentifier, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // Checks the linked token before any work, so an already cancelled call
                    // returns null at once.
                    linkedCts.Token.ThrowIfCancellationRequested();

                    if (issueIdentifier.ItemId == 0 && issueIdentifier.ItemClientId == Guid.Empty)
                    {
                        return null;
                    }

                    return await IssueRepository.ReadExpandedIssue(issueIdentifier, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads attachments stored for the issue under AttachmentEntityType.Issue; cancellation
        /// gives an empty list.
        /// </summary>
        public async Task<List<Attachment>> GetIssueAttachments(ProjectItemIdentifier issueIdentifier, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    return await AttachmentRepository.ReadAttachments(issueIdentifier, AttachmentEntityType.Issue, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Attachment>();
                }
            }
        }

        /// <summary>
        /// An id of 0 returns false before creating a token source, so an issue known only by
        /// client id reports no pending attachments.
        /// </summary>
        public async Task<bool> HasAttachmentsPendingSync(long issueId, CancellationToken ct)
        {
            if (issueId == 0) return false;
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // This await lacks ConfigureAwait(false), unlike most calls in this class, so
                    // it resumes on the captured context.
                    List<Attachment> pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByEntityId(issueId, AttachmentEntityType.Issue, linkedCts.Token);

                    return pendingAttachments.Any();
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the issue's comments by server id under CommentEntityType.Issue; cancellation
        /// gives an empty list.
        /// </summary>
        public async Task<List<Comment>> GetIssueComments(long issueId, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    return await CommentRepository.ReadComments(issueId, CommentEntityType.Issue, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Comment>();
                }
            }
        }

        /// <summary>
        /// Upserts the issue as given. It neither calls MarkForSending nor starts a push, so
        /// whether the change is sent depends on flags the issue already carries.
        /// </summary>
        public async Task UpdateIssue(Issue issue, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    await IssueRepository.Upsert(issue, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Returns the participant assignments stored for the issue; SendDraftIssue reads this same
        /// list to build its workflow participant rows.
        /// </summary>
        public async Task<List<Assignment>> GetIssueParticipantAssignments(ProjectItemIdentifier issueIdentifier, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    return await ParticipantRepository.GetParticipantAssignments(issueIdentifier, ParticipantEntityType.Issue, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    return new List<Assignment>();
                }
            }
        }

        /// <summary>
        /// Null can mean either no settings stored for the project or a cancelled read.
        /// </summary>
        public async Task<IssueProjectSettings> GetIssueProjectSettings(int projectId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await IssueSettingsRepository.ReadIssueSettingsForProject(projectId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks up the assignment mapped to this project setting and document type for issues,
        /// then loads the full Assignment by id and type. Null means no mapping or cancellation.
        /// The second call is not given the token.
        /// </summary>
        public async Task<Assignment> GetDefaultResponsiblePartyForType(long projectSettingId, long docTypeId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    BaseAssignment baseAssignment = await UserDocumentTypeRepository.ReadAssignmentForUserDocumentTypeMapping(projectSettingId, WorkItemEntityType.Issue, docTypeId, linkedCts.Token).ConfigureAwait(false);

                    // The mapping's Type is cast to Field.Models.Enums.AssignmentType, so both
                    // enums must share numeric values.
                    return baseAssignment is not null ? await AssignmentService.GetAssignment(baseAssignment.Id, (Field.Models.Enums.AssignmentType)baseAssignment.Type).ConfigureAwait(false) : null;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the document type mapped to the current user's role for issues in the project,
        /// or null when cancelled.
        /// </summary>
        public async Task<DocumentType> GetDefaultDocumentTypeForUser(int projectId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await RoleDocumentTypeRepository.ReadDocumentTypeForUserRole(projectId, WorkItemEntityType.Issue, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Passes the issue's own client id along with the number. Cancellation gives false, the
        /// same as "number is free".
        /// </summary>
        public async Task<bool> CheckIfIssueNumberExists(string issueNumber, int projectId, Guid issueClientId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await IssueRepository.CheckIfIssueNumberExists(issueNumber, projectId, issueClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm, then removes the relation between this issue and the drawing.
        /// Returns false if the user cancels, true if they confirm but no relation is found, and
        /// otherwise the result of DeleteRelatedRecord.
        /// </summary>
        public async Task<bool> DeleteDrawingRelatedRecord(long drawingId, ProjectItemIdentifier identifier, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The dialog is not tied to the token, so cancellation only takes effect in
                    // the steps after the user answers.
                    bool shouldDelete = await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.DeleteRelatedDrawingDialogText, FieldLocalization.Delete, FieldLocalization.Cancel).ConfigureAwait(false);

                    if (shouldDelete)
                    {
                        // Relations are keyed by id strings, so the issue's server id and the
                        // drawing id are converted with ToString; an issue with ItemId 0 is looked
                        // up as "0".
                        RelatedRecord relatedDrawing = await RelatedRecordRepository.ReadRelatedRecordForRelationship(identifier.ItemId.ToString(), WorkItemEntityType.Issue, drawingId.ToString(),
                                                                                                                        WorkItemEntityType.Drawing, linkedCts.Token).ConfigureAwait(false);
                        if (relatedDrawing is not null)
                        {
                            shouldDelete = await RelatedRecordService.DeleteRelatedRecord(relatedDrawing).ConfigureAwait(false);
                        }
                    }

                    return shouldDelete;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds a comment for the current user, stores it marked for sending and starts a push.
        /// Returns the stored comment with the commenter's display name added, or null for a null
        /// issue or on cancellation.
        /// </summary>
        public async Task<Comment> AddComment(Issue issue, RichText commentRichText, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    if (issue is null) return null;

                    // The profile read runs before anything is stored and takes no token; its name
                    // is applied only to the object returned.
                    Contact user = await ProjectService.GetCurrentUserContactProfile();

                    Comment commentToSend = new()
                    {
                        EntityId = issue.Id,
                        EnterpriseId = issue.EnterpriseId,
                        CommentText = commentRichText?.Text,
                        CommentHtml = commentRichText?.HtmlText,
                        GlobalUserId = AppSettingsService.CurrentUserGlobalUserId,
                        CommentTime = DateTimeOffset.Now,
                        EntityType = CommentEntityType.Issue
                    };

                    // Marked before Create so the stored row is already pending send when the
                    // background push starts.
                    commentToSend.MarkForSending();

                    await CommentRepository.Create(commentToSend, linkedCts.Token).ConfigureAwait(false);

                    SyncManager.StartBackgroundPush(true);

                    // Set after Create, so the name was not on the object when it was handed to
                    // the repository.
                    commentToSend.CommenterName = user?.Name;

                    return commentToSend;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Marks the issue for deletion, stores it and pushes in the background instead of deleting
        /// the local row. Telemetry is recorded only if the upsert completes.
        /// </summary>
        public async Task MarkIssueForDeletion(Issue issue, CancellationToken token = default)
        {
            if (issue is null) return;

            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    issue.MarkForDeletion();
                    await IssueRepository.Upsert(issue, linkedCts.Token).ConfigureAwait(false);

                    SyncManager.StartBackgroundPush(true);

                    TrackIssuePostTelemetry(issue, "MarkIssueForDeletion");
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Saves a new or edited issue in the given state with its CC participants, then notifies
        /// listeners and pushes. assignmentCCs must not be null, because Select throws on a null
        /// source and only cancellation is caught.
        /// </summary>
        public async Task SaveIssueAsync(Issue issue, List<Assignment> assignmentCCs, IssueState state, bool allowAutoNavigate = false, CancellationToken token = default)
        {
            if (issue is null) return;

            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    issue.State = state;
                    // Action permissions are set locally from the state so the issue has a usable
                    // value before any sync runs.
                    issue.ActionAuthorization = GetProvisionalActionAuthorization(state);
                    issue.MarkForSending();
                    // Upserted by client id, and before the participant merge, because the
                    // participants below link to the issue through its ClientId with EntityId 0.
                    await IssueRepository.UpsertByClientId(issue, linkedCts.Token).ConfigureAwait(false);

                    var identifier = new ProjectItemIdentifier(issue);
                    var participants = assignmentCCs.Select(x => CreateParticipantFromAssignment(x, issue)).ToList();
                    await ParticipantRepository.MergeNewlyCreatedParticipantAssignmentsForEntity(participants, identifier, ParticipantEntityType.Issue, linkedCts.Token).ConfigureAwait(false);

                    // allowAutoNavigate is passed through on the event; SendDraftIssue publishes
                    // the same event with it fixed to false.
                    EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(true, false, identifier, allowAutoNavigate));

                    SyncManager.StartBackgroundPush(true);

                    TrackIssuePostTelemetry(issue, "SaveIssueAsync");
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
        /// <summary>
        /// Draft issues get every flag in the combination below, cast to int and widened to long.
        /// Every other state gets the fixed value 64.
        /// </summary>
        private long GetProvisionalActionAuthorization(IssueState state)
        {
            if (state == IssueState.Draft)
            {
                //You have the ability to perform all actions with the exception of viewing workflow history.
                IssueActionAuthorization issueActionAuth = IssueActionAuthorization.CanOpen | IssueActionAuthorization.CanClose | IssueActionAuthorization.CanEdit
                     | IssueActionAuthorization.CanUploadAttachment | IssueActionAuthorization.CanDeleteAttachment | IssueActionAuthorization.CanAddParticipant
                     | IssueActionAuthorization.CanDeleteParticipant | IssueActionAuthorization.CanComment | IssueActionAuthorization.CanDelete
                     | IssueActionAuthorization.CanCreateRelatedRecord | IssueActionAuthorization.CanChangeState;

                return (int)issueActionAuth;
            }
            else
            {
                return 64L;
            }
        }

        /// <summary>
        /// Sends a draft: stores the issue pending send, records a WorkflowActionUpdate to Opened,
        /// merges the CCs, and copies the issue's full participant list onto that update.
        /// issue.State is not changed here; the Opened state travels only on the update.
        /// </summary>
        public async Task SendDraftIssue(Issue issue, List<Assignment> assignmentCCs, CancellationToken token = default)
        {
            if (issue is null) return;

            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    issue.MarkForSending();
                    await IssueRepository.UpsertByClientId(issue, linkedCts.Token).ConfigureAwait(false);

                    WorkflowActionUpdate workflowActionUpdate = new(issue)
                    {
                        WorkflowState = (int)IssueState.Opened
                    };

                    // The update is stored before its participants, which point back to it through
                    // workflowActionUpdate.ClientId.
                    await WorkflowActionUpdateRepository.Upsert(workflowActionUpdate, linkedCts.Token).ConfigureAwait(false);

                    var identifier = new ProjectItemIdentifier(issue);
                    var newParticipants = assignmentCCs.Select(x => CreateParticipantFromAssignment(x, issue)).ToList();
                    await ParticipantRepository.MergeNewlyCreatedParticipantAssignmentsForEntity(newParticipants, identifier, ParticipantEntityType.Issue, linkedCts.Token).ConfigureAwait(false);

                    // Read after the merge, so the update's participants include the CCs just
                    // added as well as any stored before.
                    List<Assignment> participants = await ParticipantRepository.GetParticipantAssignments(new ProjectItemIdentifier(issue), ParticipantEntityType.Issue, linkedCts.Token).ConfigureAwait(false);

                    var updateParticipants = participants.Select(x => new WorkflowActionUpdateParticipant()
                    {
                        AssignmentId = x.AssignmentId,
                        AssignmentType = x.AssignmentType,
                        WorkflowActionUpdateClientId = workflowActionUpdate.ClientId
                    });

                    await WorkflowActionUpdateParticipantRepository.UpsertAll(updateParticipants.ToList(), linkedCts.Token).ConfigureAwait(false);
                    EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(true, false, new ProjectItemIdentifier(issue), false));

                    SyncManager.StartBackgroundPush(true);

                    // Telemetry runs only when all steps finished without cancellation.
                    TrackIssuePostTelemetry(issue, "SendDraftIssue");
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Forwards the issue by putting the new party on the update's Responsible fields. The
        /// issue's own Responsible fields are not changed before the helper derives
        /// AssignedFrom/To, so those come from the values already on the issue.
        /// </summary>
        public async Task ForwardIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText commentRichText, bool notifyRecipients, CancellationToken token = default)
        {
            if (issue is null) return;

            WorkflowActionUpdate workflowActionUpdate = new(issue)
            {
                Comment = commentRichText?.Text,
                CommentHtml = commentRichText?.HtmlText,
                ResponsibleAssignmentId = toAssignment?.AssignmentId,
                ResponsibleAssignmentType = toAssignment?.AssignmentType ?? default,
                NotifyRecipients = notifyRecipients,
                WorkflowState = (int)IssueState.Forwarded
            };

            // The helper swallows cancellation, so the event and push below run even when the save
            // was cancelled partway.
            await WorkflowActionHelper(issue, workflowActionUpdate, participantAssignments, token);

            EventAggregator.GetEvent<StartWorkflowActionEvent>().Publish(new ProjectItemIdentifier(issue));

            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Responds by putting the chosen party on the update's To fields only. Unlike AssignIssue,
        /// the issue's To is left as it was when the helper works out AssignedFrom/To for the
        /// Responded state.
        /// </summary>
        public async Task RespondToIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText responseRichText, bool notifyRecipients, CancellationToken token = default)
        {
            if (issue is null) return;

            WorkflowActionUpdate workflowActionUpdate = new(issue)
            {
                Comment = responseRichText?.Text,
                CommentHtml = responseRichText?.HtmlText,
                ToAssignmentId = toAssignment?.AssignmentId,
                ToAssignmentType = toAssignment?.AssignmentType ?? default,
                NotifyRecipients = notifyRecipients,
                WorkflowState = (int)IssueState.Responded
            };

            await WorkflowActionHelper(issue, workflowActionUpdate, participantAssignments, token);

            EventAggregator.GetEvent<StartWorkflowActionEvent>().Publish(new ProjectItemIdentifier(issue));

            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Assigns the issue with an optional due date. It is the only workflow method that copies
        /// the chosen party onto the issue before the helper runs.
        /// </summary>
        public async Task AssignIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText commentRichText, DateTimeOffset? dueDate, bool notifyRecipients, CancellationToken token = default)
        {
            if (issue is null) return;

            WorkflowActionUpdate workflowActionUpdate = new(issue)
            {
                Comment = commentRichText?.Text,
                CommentHtml = commentRichText?.HtmlText,
                ToAssignmentId = toAssignment?.AssignmentId,
                ToAssignmentType = toAssignment?.AssignmentType ?? default,
                NotifyRecipients = notifyRecipients,
                DueDate = dueDate,
                WorkflowState = (int)IssueState.Assigned
            };
            // The chosen party becomes the issue's To: the helper assigns the issue to its To, and
            // the detail shows the To as ASSIGNED TO.
            issue.ToAssignmentId = workflowActionUpdate.ToAssignmentId;
            issue.ToAssignmentType = workflowActionUpdate.ToAssignmentType;

            await WorkflowActionHelper(issue, workflowActionUpdate, participantAssignments, token);

            EventAggregator.GetEvent<StartWorkflowActionEvent>().Publish(new ProjectItemIdentifier(issue));

            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Records a Completed state with a status code and no To party. It sets the same update
        /// fields as CloseIssue; only the WorkflowState differs.
        /// </summary>
        public async Task CompleteAndCloseIssue(Issue issue, List<Assignment> participantAssignments, RichText commentRichText, long? statusCode, bool notifyRecipients, CancellationToken token = default)
        {
            if (issue is null) return;

            WorkflowActionUpdate workflowActionUpdate = new(issue)
            {
                Comment = commentRichText?.Text,
                CommentHtml = commentRichText?.HtmlText,
                ToAssignmentId = null,
                NotifyRecipients = notifyRecipients,
                DueDate = null,
                StatusCodeId = statusCode,
                WorkflowState = (int)IssueState.Completed
            };

            await WorkflowActionHelper(issue, workflowActionUpdate, participantAssignments, token);

            EventAggregator.GetEvent<StartWorkflowActionEvent>().Publish(new ProjectItemIdentifier(issue));

            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Marks issue as complete and does NOT fully close it.
        /// </summary>
        public async Task CompleteIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText commentRichText, bool notifyRecipients, CancellationToken token = default)
        {
            // Completes the issue with a chosen To party and no due date or status code.
            if (issue is null) return;

            WorkflowActionUpdate workflowActionUpdate = new(issue)
            {
                Comment = commentRichText?.Text,
                CommentHtml = commentRichText?.HtmlText,
                ToAssignmentId = toAssignment?.AssignmentId,
                ToAssignmentType = toAssignment?.AssignmentType ?? default,
                NotifyRecipients = notifyRecipients,
                DueDate = null,
                WorkflowState = (int)IssueState.Completed
            };

            await WorkflowActionHelper(issue, workflowActionUpdate, participantAssignments, token);

            EventAggregator.GetEvent<StartWorkflowActionEvent>().Publish(new ProjectItemIdentifier(issue));

            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Records a Closed state with a status code and no To. The helper then clears all six
        /// assigned-from/to fields on the issue, because Closed sets none of them.
        /// </summary>
        public async Task CloseIssue(Issue issue, List<Assignment> participantAssignments, RichText commentRichText, long? statusCode, bool notifyRecipients, CancellationToken token = default)
        {
            if (issue is null) return;

            WorkflowActionUpdate workflowActionUpdate = new(issue)
            {
                Comment = commentRichText?.Text,
                CommentHtml = commentRichText?.HtmlText,
                ToAssignmentId = null,
                NotifyRecipients = notifyRecipients,
                DueDate = null,
                StatusCodeId = statusCode,
                WorkflowState = (int)IssueState.Closed
            };

            await WorkflowActionHelper(issue, workflowActionUpdate, participantAssignments, token);

            EventAggregator.GetEvent<StartWorkflowActionEvent>().Publish(new ProjectItemIdentifier(issue));

            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Applies one workflow action: stores the update and its participants, then moves the
        /// issue to the update's state, clears its permissions, derives AssignedFrom/To and stores
        /// it pending send. participantAssignments must not be null. If cancellation falls between
        /// steps, the update may be stored while the issue is not.
        /// </summary>
        public async Task WorkflowActionHelper(Issue issue, WorkflowActionUpdate workflowActionUpdate, List<Assignment> participantAssignments, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Upserts, unlike the draft path, which uses UpsertByClientId.
                    await WorkflowActionUpdateRepository.Upsert(workflowActionUpdate, linkedCts.Token).ConfigureAwait(false);

                    var updateParticipants = participantAssignments.Select(x => new WorkflowActionUpdateParticipant()
                    {
                        AssignmentId = x.AssignmentId,
                        AssignmentType = x.AssignmentType,
                        WorkflowActionUpdateClientId = workflowActionUpdate.ClientId
                    });

                    await WorkflowActionUpdateParticipantRepository.UpsertAll(updateParticipants.ToList(), linkedCts.Token).ConfigureAwait(false);

                    // The issue takes the update's state before SetAssignedFromAndToAssignments
                    // runs, because that method switches on issue.State.
                    issue.State = (IssueState)workflowActionUpdate.WorkflowState;
                    // Permissions drop to 0 here, so no action flag stays set on the issue after a
                    // workflow step.
                    issue.ActionAuthorization = 0;
                    SetAssignedFromAndToAssignments(issue);
                    issue.MarkForSending();
                    await IssueRepository.Upsert(issue, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Writes the six AssignedFrom/AssignedTo fields from the issue's current state and party
        /// fields. Draft and Closed, and any state not listed, leave every local at null or
        /// default, so those fields are cleared.
        /// </summary>
        private void SetAssignedFromAndToAssignments(Issue issue)
        {
            Guid? assignedFromAssgnId = null;
            Field.Models.Enums.AssignmentType assignedFromAssgnType = default;
            string assignedFromAssgnName = null;
            Guid? assignedToAssgnId = null;
            Field.Models.Enums.AssignmentType assignedToAssgnType = default;
            string assignedToAssgnName = null;

            switch (issue.State)
            {
                case IssueState.Draft:
                case IssueState.Closed:
                    break;

                case IssueState.Opened:
                case IssueState.Forwarded:
                    assignedFromAssgnId = issue.AuthorGlobalUserId;
                    // The author side is a global user id rather than an assignment, so its type
                    // is set to the enum value 0.
                    assignedFromAssgnType = 0;
                    assignedFromAssgnName = issue.AuthorContactName;
                    assignedToAssgnId = issue.ResponsibleAssignmentId;
                    assignedToAssgnType = issue.ResponsibleAssignmentType;
                    assignedToAssgnName = issue.ResponsibleContactName;
                    break;

                case IssueState.Assigned:
                    assignedFromAssgnId = issue.ResponsibleAssignmentId;
                    assignedFromAssgnType = issue.ResponsibleAssignmentType;
                    assignedFromAssgnName = issue.ResponsibleContactName;
                    assignedToAssgnId = issue.ToAssignmentId;
                    assignedToAssgnType = issue.ToAssignmentType;
                    assignedToAssgnName = issue.ToContactName;
                    break;

                case IssueState.Responded:
                    // Reads the previous AssignedFrom before it is overwritten below. Example:
                    // assigned from R to T gives AssignedFrom = R; when T responds with
                    // Responsible = R, From becomes T and To becomes R, so the issue goes back to
                    // R.
                    if (issue.ResponsibleAssignmentId == issue.AssignedFromAssignmentId)
                    {
                        assignedFromAssgnId = issue.ToAssignmentId;
                        assignedFromAssgnType = issue.ToAssignmentType;
                        assignedFromAssgnName = issue.ToContactName;
                        assignedToAssgnId = issue.ResponsibleAssignmentId;
                        assignedToAssgnType = issue.ResponsibleAssignmentType;
                        assignedToAssgnName = issue.ResponsibleContactName;
                    }
                    else
                    {
                        assignedFromAssgnId = issue.ResponsibleAssignmentId;
                        assignedFromAssgnType = issue.ResponsibleAssignmentType;
                        assignedFromAssgnName = issue.ResponsibleContactName;
                        assignedToAssgnId = issue.ToAssignmentId;
                        assignedToAssgnType = issue.ToAssignmentType;
                        assignedToAssgnName = issue.ToContactName;
                    }
                    break;

                case IssueState.Completed:
                    assignedFromAssgnId = issue.ToAssignmentId;
                    assignedFromAssgnType = issue.ToAssignmentType;
                    assignedFromAssgnName = issue.ToContactName;
                    assignedToAssgnId = issue.ResponsibleAssignmentId;
                    assignedToAssgnType = issue.ResponsibleAssignmentType;
                    assignedToAssgnName = issue.ResponsibleContactName;
                    break;
            }

            issue.AssignedFromAssignmentId = assignedFromAssgnId;
            issue.AssignedFromAssignmentType = assignedFromAssgnType;
            issue.AssignedFromContactName = assignedFromAssgnName;
            issue.AssignedToAssignmentId = assignedToAssgnId;
            issue.AssignedToAssignmentType = assignedToAssgnType;
            issue.AssignedToContactName = assignedToAssgnName;
        }

        /// <summary>
        /// New participants carry zero ids and are linked to the issue only by its ClientId, so the
        /// issue does not need a server id yet.
        /// </summary>
        private Participant CreateParticipantFromAssignment(Assignment assignment, Issue issue)
        {
            return new Participant()
            {
                EnterpriseId = issue.EnterpriseId,
                AssignmentId = assignment.AssignmentId,
                AssignmentType = assignment.AssignmentType,
                Id = 0,
                EntityId = 0,
                EntityClientId = issue.ClientId,
                EntityType = ParticipantEntityType.Issue,
            };
        }

        /// <summary>
        /// Sends one event with the issue's client, enterprise, business unit and project ids as
        /// strings. The action name is the name of the calling method.
        /// </summary>
        private void TrackIssuePostTelemetry(Issue issue, string action)
        {
            var props = new Dictionary<string, string>()
            {
                { "ClientId", issue.ClientId.ToString() },
                { "Enterprise", issue.EnterpriseId.ToString() },
                { "BusinessUnitId", issue.BusinessUnitId.ToString() },
                { "ProjectId", issue.ProjectId.ToString() }
            };

            Telemetry.TrackEvent("IssueModule", "IssueService", action, props);
        }

        /// <summary>
        /// Builds the issue's highlight history: every "Created" entry and every entry whose
        /// PropertyValue is one of the listed strings, plus only the newest "Modified" entry, all
        /// sorted newest first.
        /// </summary>
        public async Task<List<ActivityLog>> GetActivityLogsWithProperties(long issueId, CancellationToken ct)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    List<ActivityLog> issueActivityLogsWithProperties = await ActivityLogRepository.ReadHighlightHistory(issueId, new List<WorkItemEntityType>() { WorkItemEntityType.Issue }, linkedCts.Token).ConfigureAwait(false);
                    // Values are compared as text against PropertyValue, so they must match the
                    // stored string exactly.
                    string[] stateList = { "1", "2", "4", "6" };
                    List<ActivityLog> issueHighlightActivityLogs = issueActivityLogsWithProperties.Where(a => stateList.Contains(a.PropertyValue) || a.ActionName == "Created").ToList();
                    // Example: "Modified" entries at 9:00, 10:00 and 11:00 keep only the 11:00
                    // one.
                    ActivityLog modifiedIssue = issueActivityLogsWithProperties.Where(a => a.ActionName == "Modified").OrderByDescending(a => a.ActivityTime).FirstOrDefault();

                    if (modifiedIssue is not null)
                    {
                        issueHighlightActivityLogs.Add(modifiedIssue);
                    }

                    return issueHighlightActivityLogs.OrderByDescending(a => a.ActivityTime).ToList();
                }
                catch (OperationCanceledException)
                {
                    return new List<ActivityLog>();
                }
            }
        }

        /// <summary>
        /// Checks whether the issue with this client id falls inside the project's list under the
        /// given or stored filter. Any exception, not only cancellation, gives false.
        /// </summary>
        public async Task<bool> IsIssueInFilteredList(int projectId, CancellationToken ct, PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams, Guid ClientId)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // As in GetIssuesForProjectAsync, supplied params are reused and get their
                    // EntityFilter written back; new params carry only the filter and default sort
                    // fields.
                    PaginatedPullQueryParams<IssueListFilter> issuePullParams = issuePaginatedPullQueryParams ?? new();
                    issuePullParams.EntityFilter = issuePaginatedPullQueryParams?.EntityFilter ?? await FilterService.GetFilterForList<IssueListFilter>(projectId, WorkItemEntityType.Issue, linkedCts.Token).ConfigureAwait(false);

                    return await IssueRepository.IsIssueInFilteredProjectList(projectId, ClientId, issuePullParams, linkedCts.Token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns null both when no issue has this client id and when the read is cancelled.
        /// </summary>
        public async Task<Issue> GetIssueByClientId(Guid clientId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await IssueRepository.ReadByClientId(clientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }
    }
}
