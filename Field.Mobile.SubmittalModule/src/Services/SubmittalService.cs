/*
 * Provides the submittal module's data operations on top of local repositories. It reads and
 * orders the submittal list, loads one submittal's participants, reviewers, approvers,
 * attachments, comments and activity history, and saves, deletes and merges submittal data. It
 * also works out who holds the ball in court. Most async methods link the caller's token with the
 * service's Token so either can cancel, and turn an OperationCanceledException into an empty list,
 * null, false or nothing rather than throwing. Writes meant for the server mark the entity
 * (MarkForSending or MarkForDeletion), store it locally, and only then call
 * SyncManager.StartBackgroundPush, so the push finds the stored change.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Models.PullQueryParams;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using IPackageService = Field.Mobile.Common.Services.Interfaces.IPackageService;
using Telemetry = DralaRix.Telemetry.Telemetry;

namespace Field.Mobile.SubmittalModule.Services
{
    /// <summary>
    /// Every method here that awaits a repository first creates a linked source from its token
    /// argument and Token, and passes the linked token down, so cancelling either ends the work.
    /// </summary>
    public class SubmittalService : BaseService, ISubmittalService
    {
        /// <summary>
        /// Unity sets each [Dependency] property after the object is constructed, so none of these
        /// can be used from a constructor. PackageService is used only when resolving package ids
        /// from a client id.
        /// </summary>
        [Dependency]
        public IPackageService PackageService { get; set; }
        [Dependency]
        public ISubmittalRepository SubmittalRepository { get; set; }
        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }
        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }
        [Dependency]
        public ICommentRepository CommentRepository { get; set; }
        [Dependency]
        public IContactRepository ContactRepository { get; set; }
        /// <summary>
        /// Supplies CurrentUserGlobalUserId, which AddComment uses both to look up the commenter
        /// and to stamp the comment.
        /// </summary>
        [Dependency]
        public IAppSettingService AppSettingsService { get; set; }
        [Dependency]
        public IAdditionalReviewerRepository AdditionalReviewerRepository { get; set; }
        [Dependency]
        public IAdditionalApproverRepository AdditionalApproverRepository { get; set; }
        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }
        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }
        [Dependency]
        public ISubmittalProjectSettingsRepository SubmittalProjectSettingsRepository { get; set; }
        /// <summary>
        /// Supplies the saved sort option, sort direction and list filter whenever a caller passes
        /// no query parameters.
        /// </summary>
        [Dependency]
        public IListFilterService FilterService { get; set; }
        [Dependency]
        public ISubmittalWorkflowActionRepository SubmittalWorkflowActionRepository { get; set; }
        [Dependency]
        public IDistributionGroupRepository DistributionGroupRepository { get; set; }
        [Dependency]
        public IStatusCodeRepository StatusCodeRepository { get; set; }
        [Dependency]
        public IDocumentTypeRepository DocumentTypeRepository { get; set; }
        [Dependency]
        public ISpecSectionRepository SpecSectionRepository { get; set; }
        /// <summary>
        /// Used only by SaveSubmittalAsync, to announce a saved submittal through
        /// PostProjectItemEvent.
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }
        [Dependency]
        public IPackageRepository PackageRepository { get; set; }

        /// <summary>
        /// Loads a page through GetSubmittalsAsync, then orders it again in memory by the saved
        /// sort option and direction. When pullQueryParams is supplied, its own Sort and
        /// IsDescendingingSort go to the repository query, while the in-memory ordering below still
        /// uses the saved settings. Any exception, cancellation included, gives an empty list
        /// instead of propagating.
        /// </summary>
        public async Task<List<Submittal>> GetFilteredSubmittalsAsync(int projectId, CancellationToken ct, PaginatedPullQueryParams<SubmittalListFilter> pullQueryParams = null)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                var orderedSubmittals = new List<Submittal>();
                // The stored sort comes back as a value cast to SortOption. A value that matches
                // none of the cases falls to the default branch and sorts by creation time.
                var currentSort = (SortOption)await FilterService.GetSortForList(projectId, WorkItemEntityType.Submittal, linkedCts.Token);
                var isDescendingSort = await FilterService.IsDecendingSort(projectId, WorkItemEntityType.Submittal, linkedCts.Token);
                var result = await GetSubmittalsAsync(projectId, currentSort, isDescendingSort, ct, pullQueryParams).ConfigureAwait(false);
                var submittals = result.PagedEntities;
                switch (currentSort)
                {
                    case SortOption.Modified:
                        orderedSubmittals = isDescendingSort ? submittals.OrderByDescending(x => x.UpdatedDateTime).ToList() : submittals.OrderBy(x => x.UpdatedDateTime).ToList();
                        break;
                    case SortOption.Number:
                        // Number is a string, so ordering goes through StringsAsNumbersComparer
                        // instead of the default string comparison.
                        orderedSubmittals = isDescendingSort ? submittals.OrderByDescending(x => x.Number, new StringsAsNumbersComparer()).ToList() : submittals.OrderBy(x => x.Number, new StringsAsNumbersComparer()).ToList();
                        break;
                    // OrderBy on !HasValue puts dated items (false) before undated ones (true) in
                    // both directions. For example, days 3, null and 1 give 3, 1, null when
                    // descending and 1, 3, null when ascending.
                    case SortOption.Due:
                        //Items with null due dates should always be sorted to the end.
                        orderedSubmittals = isDescendingSort ? submittals.OrderBy(x => !x.AssigneeDueDate.HasValue).ThenByDescending(x => x.AssigneeDueDate).ToList() : submittals.OrderBy(x => !x.AssigneeDueDate.HasValue).ThenBy(x => x.AssigneeDueDate).ToList();
                        break;
                    case SortOption.Created:
                    // Created shares its branch with default, so an unknown sort option still
                    // returns a list ordered by CreatedDateTime.
                    default:
                        orderedSubmittals = isDescendingSort ? submittals.OrderByDescending(x => x.CreatedDateTime).ToList() : submittals.OrderBy(x => x.CreatedDateTime).ToList();
                        break;
                }
                return orderedSubmittals;
            }
            catch
            {
                // When an exception occurs return empty list
                return new List<Submittal>();
            }
        }


        /// <summary>
        /// Builds the query parameters, then runs two repository reads with them: the page of
        /// submittals and the count of every submittal matching the filter. Only cancellation is
        /// caught, and it returns whatever was read so far. That is an empty list and 0, or the
        /// page with a count of 0 if cancellation lands between the two reads. Other exceptions
        /// reach the caller.
        /// </summary>
        public async Task<PagedEntitiesAndEntireQueryCount<Submittal>> GetSubmittalsAsync(int projectId, SortOption sortBy, bool isDescendingSort, CancellationToken ct, PaginatedPullQueryParams<SubmittalListFilter> submittalPaginatedPullQueryParams = null)
        {
            var submittals = new List<Submittal>();
            var entireQueryCount = 0;
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                // A caller's parameter object is reused as is, so sortBy and isDescendingSort are
                // ignored whenever one is passed.
                var submittalPullParams = submittalPaginatedPullQueryParams ?? new PaginatedPullQueryParams<SubmittalListFilter> { Sort = sortBy, IsDescendingingSort = isDescendingSort };
                // The caller's filter is kept when present; otherwise the saved list filter is
                // loaded. The assignment writes into the caller's object when one was passed.
                submittalPullParams.EntityFilter = submittalPaginatedPullQueryParams?.EntityFilter ?? await FilterService.GetFilterForList<SubmittalListFilter>( projectId, WorkItemEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);
                submittals = await SubmittalRepository.ReadFilteredSubmittalsForProject(projectId, true, submittalPullParams, linkedCts.Token).ConfigureAwait(false);
                // The count uses the same parameters as the page read, so it covers the whole
                // filtered set, not only the returned page.
                entireQueryCount = await SubmittalRepository.ReadCountOfAllSubmittalsForProjectWithFilters(projectId, submittalPullParams, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            return new PagedEntitiesAndEntireQueryCount<Submittal>(submittals, entireQueryCount);
        }

        /// <summary>
        /// Works out who holds the submittal now. The holder depends on the state: the issuer while
        /// in draft or none, the downstream assignee while in review, the item owner once
        /// submitted, approved or rejected, and the upstream assignee once closed.
        /// </summary>
        public Assignment GetBallInCourtAssignment(Submittal submittal)
        {
            // This default, Guid.Empty with type User, is what a null submittal or an unlisted
            // state returns.
            var assignment = new Assignment { AssignmentId = Guid.Empty, AssignmentType = AssignmentType.User };
            if(submittal == null) return assignment;
            switch (submittal.State)
            {
                case SubmittalState.Draft:
                case SubmittalState.None:
                    // A draft with no IssuerContactId yields Guid.Empty. The type stays User here,
                    // whereas the other branches copy the type from the submittal.
                    assignment.AssignmentId = submittal.IssuerContactId??Guid.Empty;
                    assignment.AssignmentType = AssignmentType.User;
                    break;
                case SubmittalState.InReview:
                    assignment.AssignmentId = submittal.DownstreamAssignmentId??Guid.Empty;
                    assignment.AssignmentType = submittal.DownstreamAssignmentType;
                    break;
                case SubmittalState.Approved:
                case SubmittalState.Submitted:
                case SubmittalState.Rejected:
                    assignment.AssignmentId = submittal.ItemOwnerAssignmentId??Guid.Empty;
                    assignment.AssignmentType = submittal.ItemOwnerAssignmentType;
                    break;
                case SubmittalState.Closed:
                    assignment.AssignmentId = submittal.UpstreamAssignmentId??Guid.Empty;
                    assignment.AssignmentType = submittal.UpstreamAssignmentType;
                    break;
            }
            return assignment;
        }

        /// <summary>
        /// Maps the submittal state to the ball-in-court group used for display. A null submittal
        /// and any state not listed below give None.
        /// </summary>
        public BallInCourtState GetBallInCourtState(Submittal submittal)
        {
            var ballInCourtState = BallInCourtState.None;
            if (submittal == null) return ballInCourtState;
            switch (submittal.State)
            {
                case SubmittalState.Draft:
                case SubmittalState.None:
                    ballInCourtState = BallInCourtState.Issuer;
                    break;
                case SubmittalState.InReview:
                    ballInCourtState = BallInCourtState.Reviewer;
                    break;
                case SubmittalState.Submitted:
                    ballInCourtState = BallInCourtState.Approver;
                    break;
                // Approved and Rejected count as Approver, the same as Submitted, so they fall in the
                // same ball-in-court group.
                case SubmittalState.Approved:
                case SubmittalState.Rejected:
                    ballInCourtState = BallInCourtState.Approver;
                    break;
                case SubmittalState.Closed:
                    ballInCourtState = BallInCourtState.Closed;
                    break;
            }
            return ballInCourtState;
        }

        /// <summary>
        /// Gives the submittal's participant assignments, or an empty list if cancelled before or
        /// during the read.
        /// </summary>
        public async Task<List<Assignment>> GetParticipantAssignments(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                // Checking first means an already-cancelled token returns the empty list without
                // touching the repository. The same check opens each of the following reader
                // methods.
                linkedCts.Token.ThrowIfCancellationRequested();
                return await ParticipantRepository.GetParticipantAssignments(submittalIdentifier, ParticipantEntityType.Submittal, linkedCts.Token);
            }
            catch (OperationCanceledException)
            {
                return new List<Assignment>();
            }
        }

        /// <summary>
        /// Gives the additional reviewers for the submittal, or an empty list on cancellation.
        /// </summary>
        public async Task<List<AdditionalReviewer>> GetAdditionalReviewers(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                return await AdditionalReviewerRepository.GetAdditionalReviewers(submittalIdentifier, linkedCts.Token);
            }
            catch (OperationCanceledException)
            {
                return new List<AdditionalReviewer>();
            }
        }

        /// <summary>
        /// Gives the additional approvers with their names and organisations joined in by the
        /// repository, or an empty list on cancellation.
        /// </summary>
        public async Task<List<AdditionalApprover>> GetAdditionalApprovers(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await AdditionalApproverRepository.GetAdditionalApproversJoinedWithNameAndOrg(submittalIdentifier, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    return new List<AdditionalApprover>();
                }
            }
        }


        /// <summary>
        /// Gives the participants' display names as strings, or an empty list on cancellation.
        /// </summary>
        public async Task<List<string>> GetParticipantDisplayNameStrings(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                return await ParticipantRepository.GetParticipantAssignmentNames(submittalIdentifier, ParticipantEntityType.Submittal, linkedCts.Token);
            }
            catch (OperationCanceledException)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Gives the additional reviewers as Assignment values rather than AdditionalReviewer rows,
        /// or an empty list on cancellation.
        /// </summary>
        public async Task<List<Assignment>> GetAdditionalReviewerAssignments(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                return await AdditionalReviewerRepository.GetAdditionalReviewerAssignments(submittalIdentifier, linkedCts.Token);
            }
            catch (OperationCanceledException)
            {
                return new List<Assignment>();
            }
        }

        /// <summary>
        /// Gives the additional approvers as Assignment values, or an empty list on cancellation.
        /// </summary>
        public async Task<List<Assignment>> GetAdditionalApproverAssignments(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                return await AdditionalApproverRepository.GetAdditionalApproverAssignments(submittalIdentifier, linkedCts.Token);
            }
            catch (OperationCanceledException)
            {
                return new List<Assignment>();
            }
        }

        /// <summary>
        /// Finds revisions by loading the submittal, then reading every submittal that shares its
        /// Number and DocumentTypeId.
        /// </summary>
        public async Task<List<Submittal>> GetSubmittalRevisionsAsync(ProjectItemIdentifier submittalIdentifier, bool includeCurrentSubmittal = true, CancellationToken ct = new CancellationToken())
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                // An identifier with neither a server id nor a client id cannot be looked up, so
                // it returns an empty list without any read.
                if (submittalIdentifier.ItemId == 0 && submittalIdentifier.ItemClientId == Guid.Empty)
                {
                    return new List<Submittal>();
                }
                var submittal = await SubmittalRepository.ReadExpandedSubmittal(submittalIdentifier, linkedCts.Token).ConfigureAwait(false);
                // If the submittal is not found, null number and document type are passed to the
                // revision query.
                var revisions = await SubmittalRepository.ReadSubmittalsByNumberAndDocType(submittal?.Number, submittal?.DocumentTypeId, linkedCts.Token).ConfigureAwait(false);
                // Exclusion compares the server Id only, not the client id.
                return includeCurrentSubmittal ? revisions : revisions.Where(x => x.Id != submittalIdentifier.ItemId).ToList();
            }
            catch (OperationCanceledException)
            {
                return new List<Submittal>();
            }
        }

        /// <summary>
        /// Callers must handle null, which comes back for an empty identifier, for cancellation, or
        /// when the repository finds nothing.
        /// </summary>
        public async Task<Submittal> GetExpandedSubmittalAsync(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                if (submittalIdentifier.ItemId == 0 && submittalIdentifier.ItemClientId == Guid.Empty)
                {
                    return null;
                }
                return  await SubmittalRepository.ReadExpandedSubmittal(submittalIdentifier, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the attachments stored for this submittal, or gives an empty list on cancellation.
        /// </summary>
        public async Task<List<Attachment>> GetSubmittalAttachments(ProjectItemIdentifier submittalIdentifier, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                return await AttachmentRepository.ReadAttachments(submittalIdentifier, AttachmentEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return new List<Attachment>();
            }
        }

        /// <summary>
        /// Builds a short highlight history from the property-carrying activity entries. It keeps
        /// entries whose PropertyValue is in a fixed set or whose action is Created, adds the
        /// single newest Modified entry, and returns everything newest first.
        /// </summary>
        public async Task<List<ActivityLog>> GetSubmittalHighlightActivityLogs(long submittalId, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();

                var submittalActivityLogsWithProperties = await ActivityLogRepository.ReadHighlightHistory(submittalId, new List<WorkItemEntityType>{WorkItemEntityType.Submittal}, linkedCts.Token).ConfigureAwait(false);

                // PropertyValue is compared as text, so these strings must match the stored form
                // exactly.
                var stateList = new[] {"1", "2", "4", "5", "6"};
                var submittalHighlightActivityLogs = submittalActivityLogsWithProperties.Where(a => stateList.Contains(a.PropertyValue) || a.ActionName == "Created").ToList();

                var submittalModifiedList = submittalActivityLogsWithProperties.Where(a => a.ActionName == "Modified").OrderByDescending(a => a.ActivityTime); 

                if (submittalModifiedList != null && submittalModifiedList.Any())
                {
                    // Only the latest edit is added. For example, Modified entries at times 5 and
                    // 9 contribute only the one at 9.
                    submittalHighlightActivityLogs.Add(submittalModifiedList.First());
                }
                

                return submittalHighlightActivityLogs.OrderByDescending(a => a.ActivityTime).ToList();
            }
            catch (OperationCanceledException)
            {
                return new List<ActivityLog>();
            }
        }

        /// <summary>
        /// Merges three reads into one timeline: plain activity logs, change logs, and the
        /// property-carrying history. The three reads run one after another, and the result is
        /// sorted newest first.
        /// </summary>
        public async Task<List<ActivityLog>> GetSubmittalActivityLogs(long submittalId, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();

                var activityLogs = await ActivityLogRepository.ReadActivityLogs(submittalId, new List<WorkItemEntityType>{WorkItemEntityType.Submittal}, linkedCts.Token).ConfigureAwait(false);
                var changeLogs = await ChangeLogRepository.ReadChangeLogs(submittalId, linkedCts.Token).ConfigureAwait(false);
                        
                var activityLogsWithProperties = await ActivityLogRepository.ReadHighlightHistory(submittalId, new List<WorkItemEntityType>{WorkItemEntityType.Submittal}, linkedCts.Token).ConfigureAwait(false);

                var activityLogModifications = activityLogs.Where(a => a.ActionName == "Modified").ToList();
                var activityLogStateChanges = activityLogsWithProperties.Where(a => a.PropertyName == "State" || a.PropertyName == "FileName").ToList();
                // Each Modified entry gets the change logs whose ActivityLogId equals its Id. The
                // objects are changed in place, and the same objects are concatenated below.
                activityLogModifications.ForEach(a => a.ChangeLogs = changeLogs.Where(c => c.ActivityLogId == a.Id).ToList());

                // Modified, StateChanged and AttachmentUploaded are dropped from the plain list,
                // because Modified entries are re-added with their change logs and state or
                // file-name changes come from the property history. For example, plain Created,
                // Modified and StateChanged plus a history entry for State give Created, Modified
                // and the State entry.
                var SubmittalActivityLogs = activityLogs.Where(a => a.ActionName != "Modified" && a.ActionName != "StateChanged" && a.ActionName != "AttachmentUploaded").ToList();

                return SubmittalActivityLogs.Concat(activityLogModifications).Concat(activityLogStateChanges).OrderByDescending(a => a.ActivityTime).ToList();

            }
            catch (OperationCanceledException)
            {
                return new List<ActivityLog>();
            }
        }

        /// <summary>
        /// Reads the comments stored for this submittal id, or gives an empty list on cancellation.
        /// </summary>
        public async Task<List<Comment>> GetSubmittalComments(long id, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                return await CommentRepository.ReadComments(id, CommentEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return new List<Comment>();
            }
        }
        /// <summary>
        /// Reads the current user, builds a comment from the rich text, marks it, stores it, starts
        /// a background push, and hands the comment back. Cancellation gives null; other exceptions
        /// reach the caller.
        /// </summary>
        public async Task<Comment> AddComment(Submittal submittal, RichText commentRichText, CancellationToken token = new CancellationToken())
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                // A null submittal returns null before the user lookup or any write.
                if (submittal == null) return null;

                var user = await ContactRepository.ReadUser(AppSettingsService.CurrentUserGlobalUserId, linkedCts.Token).ConfigureAwait(false);

                // A null commentRichText leaves both CommentText and CommentHtml null. CommentTime
                // is the device's local time with its offset.
                var commentToSend = new Comment
                {
                    EntityId = submittal.Id,
                    EnterpriseId = submittal.EnterpriseId,
                    CommentText = commentRichText?.Text,
                    CommentHtml = commentRichText?.HtmlText,
                    GlobalUserId = AppSettingsService.CurrentUserGlobalUserId,
                    CommentTime = DateTimeOffset.Now,
                    EntityType = CommentEntityType.Submittal
                };
                // The comment is marked before Create, so the stored copy already carries the mark
                // when StartBackgroundPush runs.
                commentToSend.MarkForSending();
                await CommentRepository.Create(commentToSend, linkedCts.Token).ConfigureAwait(false);

                SyncManager.StartBackgroundPush();
                if (user != null)
                {
                    // CommenterName is set after Create, on the object returned to the caller. A
                    // user that is not found leaves it unset.
                    commentToSend.CommenterName = user.Name;
                }

                return commentToSend;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }
        /// <summary>
        /// Upserts the submittal locally only. Unlike SaveSubmittalAsync, it neither marks the
        /// submittal for sending nor starts a push.
        /// </summary>
        public async Task UpdateSubmittal(Submittal submittal, CancellationToken token = new CancellationToken())
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                await SubmittalRepository.Upsert(submittal, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Reads the expanded submittal and removes it from the local store. An identifier that
        /// matches nothing does nothing, and no push is started.
        /// </summary>
        public async Task DeleteSubmittal(ProjectItemIdentifier submittalIdentifier, CancellationToken token = new CancellationToken())
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                var submittal = await SubmittalRepository.ReadExpandedSubmittal(submittalIdentifier, linkedCts.Token).ConfigureAwait(false);
                if (submittal != null)
                {
                    await SubmittalRepository.Delete(submittal, linkedCts.Token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// True when at least one workflow action for this submittal id is still pending send. A
        /// null result from the repository counts as false.
        /// </summary>
        public async Task<bool> SubmittalPendingSync(long id, CancellationToken token = new CancellationToken())
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                var pendingStateChange = await SubmittalWorkflowActionRepository.GetPendingSendForSubmittal(id, linkedCts.Token).ConfigureAwait(false);
                return pendingStateChange?.Any() ?? false;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        public async Task<bool> HasAttachmentsPendingSync(long submittalId, CancellationToken token = new CancellationToken())
        {
            // An id of 0 returns true without any query and before the linked source is created.
            if (submittalId == 0)
            {
                return true;
            }

            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByEntityId(submittalId, AttachmentEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);
                // Cancellation is caught below and gives false, the opposite of the id-0 answer.
                return pendingAttachments.Any();
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes an expanded server DTO into the local stores in order. Contacts and distribution
        /// groups come first, then participants, attachments, additional reviewers and approvers
        /// keyed by the submittal identifier, then the optional package, document type, spec
        /// section and status code. Every exception is swallowed, so a failure part way leaves the
        /// earlier steps written and skips the rest.
        /// </summary>
        public async Task MergeSubmittalData(ExpandedSubmittalDto dto, CancellationToken token)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                // A missing DTO collection becomes an empty list, so UpsertAll always receives a
                // list.
                var contacts = dto.ContactDtos?.Select(Contact.MapFromDto).ToList() ?? new List<Contact>();
                await ContactRepository.UpsertAll(contacts, linkedCts.Token).ConfigureAwait(false);

                var distributionGroups = dto.DistributionGroupDtos?.Select(DistributionGroup.MapFromDto).ToList() ?? new List<DistributionGroup>();
                await DistributionGroupRepository.UpsertAll(distributionGroups, linkedCts.Token).ConfigureAwait(false);

                var participants = dto.ParticipantDtos?.Select(Participant.MapFromDto).ToList() ?? new List<Participant>();
                // The identifier uses the DTO's server Id with its ClientId, or Guid.Empty when
                // ClientId is null. The merges below are scoped to this submittal by it.
                var identifier = new ProjectItemIdentifier {ItemClientId = dto.SubmittalDto.ClientId ?? Guid.Empty, ItemId = dto.SubmittalDto.Id};
                await ParticipantRepository.Merge(participants, identifier, ParticipantEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);

                // Unlike contacts and participants, a missing attachment collection stays null and
                // is passed to SimpleMerge as null.
                var attachments = dto.AttachmentDtos?.Select(x => Attachment.MapFromDto(x, dto.SubmittalDto.ClientId)).ToList();
                var localAttachments = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.Submittal, token);
                await AttachmentRepository.SimpleMerge(localAttachments, attachments, linkedCts.Token);

                // Reviewers and approvers likewise pass null to Merge when the DTO has no list.
                var additionalReviewers = dto.AdditionalReviewerDtos?.Select(AdditionalReviewer.MapFromDto).ToList();
                await AdditionalReviewerRepository.Merge(additionalReviewers, identifier, linkedCts.Token);

                var additionalAppovers = dto.AdditionalApproverDtos?.Select(AdditionalApprover.MapFromDto).ToList();
                await AdditionalApproverRepository.Merge(additionalAppovers, identifier, linkedCts.Token);

                if (dto.PackageDto != null)
                {
                    var package = TeamMapper.Instance.Map<Package>(dto.PackageDto);
                    await PackageRepository.Upsert(package, token);
                }

                if (dto.DocumentTypeDto != null)
                {
                    // CategoryCode is overwritten on the DTO itself before mapping, so the
                    // caller's DTO object is changed too.
                    dto.DocumentTypeDto.CategoryCode = "SBMTL";
                    await DocumentTypeRepository.Upsert(DocumentType.MapFromDto(dto.DocumentTypeDto), linkedCts.Token).ConfigureAwait(false);
                }

                if (dto.SpecSectionDto != null)
                {
                    await SpecSectionRepository.Upsert(SpecSection.MapFromDto(dto.SpecSectionDto), linkedCts.Token).ConfigureAwait(false);
                }

                if (dto.StatusCodeDto != null)
                {
                    await StatusCodeRepository.Upsert(StatusCode.MapFromDto(dto.StatusCodeDto), linkedCts.Token).ConfigureAwait(false);
                }                  
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Marks the submittal for deletion and stores it, rather than removing the row the way
        /// DeleteSubmittal does. A null submittal returns before the linked source is created.
        /// </summary>
        public async Task MarkSubmittalForDeletion(Submittal submittal, CancellationToken token = new CancellationToken())
        {
            if (submittal == null) return;
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                submittal.MarkForDeletion();
                await SubmittalRepository.Upsert(submittal, linkedCts.Token).ConfigureAwait(false);
                // The push starts only after the marked submittal is stored, and the telemetry
                // event follows it.
                SyncManager.StartBackgroundPush();
                Telemetry.TrackEvent("SubmittalsModule",nameof(SubmittalService),nameof(MarkSubmittalForDeletion));
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Saves a submittal and its people in order. It marks and upserts the submittal, merges
        /// newly created participant, approver and reviewer assignments, publishes
        /// PostProjectItemEvent, starts a background push, and records telemetry. Only cancellation
        /// is caught, so a null submittal or null assignment list throws to the caller.
        /// </summary>
        public async Task SaveSubmittalAsync(Submittal submittal, List<Assignment> submittalParticipants, List<Assignment> additionalApprovers, List<Assignment> additionalReviewers, bool allowAutoNavigate = false, CancellationToken token = new CancellationToken())
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                // Marking before Upsert makes the stored row carry the mark when the push started
                // below picks it up.
                submittal.MarkForSending();
                var submittalIdentifier = new ProjectItemIdentifier(submittal);
                var submittalResult = await SubmittalRepository.Upsert(submittal, linkedCts.Token).ConfigureAwait(false);

                // Each list is mapped so every entry carries this submittal's Id and ClientId
                // before it is merged.
                var mappedParticipants = MapAssignmentsTo(submittalParticipants, submittal);
                await ParticipantRepository.MergeNewlyCreatedParticipantAssignmentsForEntity(mappedParticipants, submittalIdentifier, ParticipantEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);


                var mappedAdditionalApprovers = MapAssignmentsTo<AdditionalApprover>(additionalApprovers, submittal);
                await AdditionalApproverRepository.MergeNewlyCreatedAdditionalApproverAssignmentsForEntity(mappedAdditionalApprovers, submittalIdentifier, linkedCts.Token).ConfigureAwait(false);

                var mappedAdditionalReviewers = MapAssignmentsTo<AdditionalReviewer>(additionalReviewers, submittal);
                await AdditionalReviewerRepository.MergeNewlyCreatedAdditionalReviewerAssignmentsForEntity(mappedAdditionalReviewers, submittalIdentifier, linkedCts.Token).ConfigureAwait(false);

                var identifier = new ProjectItemIdentifier(submittal);
                // The event is published after all local writes, so a listener that reloads the
                // submittal finds the participants, approvers and reviewers already stored.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(true, false, identifier, allowAutoNavigate));

                SyncManager.StartBackgroundPush();
                // The telemetry properties hold only the submittal's identifiers, converted to
                // strings.
                var sendLog = new Dictionary<string, string>
                                  {
                                      { "ClientId", submittal.ClientId.ToString() },
                                      { "Enterprise", submittal.EnterpriseId.ToString()},
                                      { "BusinessUnitId", submittal.BusinessUnitId.ToString()},
                                      { "ProjectId", submittal.ProjectId.ToString()},
                                  };
                Telemetry.TrackEvent("SubmittalsModule", nameof(SubmittalService), nameof(SaveSubmittalAsync), sendLog);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Maps each assignment to a Participant through TeamMapper and stamps it with the
        /// submittal's Id, ClientId and the Submittal entity type. A null list throws.
        /// </summary>
        private List<Participant> MapAssignmentsTo(List<Assignment> assignments, Submittal submittal)
        {
            return assignments.Select(assignment =>
            {
                var participant = TeamMapper.Instance.Map<Participant>(assignment);
                participant.EntityId = submittal.Id;
                participant.EntityClientId = submittal.ClientId;
                participant.EntityType = ParticipantEntityType.Submittal;
                return participant;
            }).ToList();
        }

        /// <summary>
        /// Generic form for AdditionalApprover and AdditionalReviewer. The IAssignmentWithEntity
        /// constraint is what allows EntityId and EntityClientId to be set. Unlike the Participant
        /// version, it sets no entity type.
        /// </summary>
        private List<T> MapAssignmentsTo<T>(List<Assignment> assignments, Submittal submittal) where T : IAssignmentWithEntity
        {
            return assignments.Select(assignment =>
            {
                var participant = TeamMapper.Instance.Map<T>(assignment);
                participant.EntityId = submittal.Id;
                participant.EntityClientId = submittal.ClientId;
                return participant;
            }).ToList();
        }

        /// <summary>
        /// Reads the project's submittal settings, or gives null on cancellation.
        /// </summary>
        public async Task<SubmittalProjectSettings> GetSubmittalProjectSettings(int projectId, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                return await SubmittalProjectSettingsRepository.ReadSubmittalProjectSettingsForProject(projectId, linkedCts.Token);
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        /// <summary>
        /// Filters and patches the given submittals by package id. A null PackageId is kept as is,
        /// a non-zero PackageId is kept, and a PackageId of 0 is kept only if its PackageClientId
        /// resolves to a package with a non-zero Id. For example, submittals with PackageId null, 0
        /// with no client id, and 7 give the first and third. Any exception returns the original
        /// list, though ids resolved before the failure have already been written into those
        /// objects.
        /// </summary>
        public async Task<List<Submittal>> AttemptToResolveMissingPackageIds(List<Submittal> submittalsMissingPackageIds, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                var submittalsToReturn = new List<Submittal>();
                foreach (var submittal in submittalsMissingPackageIds)
                {
                    if (submittal.PackageId == null)
                    {
                        submittalsToReturn.Add(submittal);
                        continue;
                    }
                    if (submittal.PackageId == 0)
                    {
                        //Attempt to resolve the packageId
                        if (submittal.PackageClientId == null)
                        {
                            continue;
                        }

                        var package = await PackageService.GetPackageFromClientId(submittal.PackageClientId.Value).ConfigureAwait(false);
                        if ((package?.Id ?? 0) == 0)
                        {
                            continue;
                        }

                        // The resolved id is written into the submittal object itself, so the
                        // caller's instance changes too.
                        submittal.PackageId = package.Id;
                    }
                    submittalsToReturn.Add(submittal);

                }
                return submittalsToReturn;
            }
            catch (Exception)
            {
                return submittalsMissingPackageIds;
            }
        }
        /// <summary>
        /// Builds the query parameters the same way as GetSubmittalsAsync, except that a new object
        /// gets no sort. It then asks the repository whether the submittal with this ClientId falls
        /// inside the filtered list. Any exception gives false.
        /// </summary>
        public async Task<bool> IsSubmittalInFilteredList(int projectId, CancellationToken ct, PaginatedPullQueryParams<SubmittalListFilter> submitalPaginatedPullQueryParams, Guid ClientId)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                linkedCts.Token.ThrowIfCancellationRequested();
                var submittalPullParams = submitalPaginatedPullQueryParams ?? new PaginatedPullQueryParams<SubmittalListFilter> ();
                submittalPullParams.EntityFilter = submitalPaginatedPullQueryParams?.EntityFilter ?? await FilterService.GetFilterForList<SubmittalListFilter>(projectId, WorkItemEntityType.Submittal, linkedCts.Token).ConfigureAwait(false);
                return await SubmittalRepository.IsSubmittalInFilteredProjectList(projectId, ClientId, submittalPullParams, linkedCts.Token).ConfigureAwait(false);
            }
            catch (Exception )
            {
                return false;
            }
        }
    }
}
