/*
 * Connects the RFI screens to the local repositories. It reads saved sort and filter settings, RFI
 * lists and detail data, and records workflow actions (save, send, forward, respond, mark
 * answered, delete) as local pending-send rows before starting the sync manager's background push.
 * Each public method links the caller's token with the inherited service Token, so either one can
 * cancel the work. Most methods catch OperationCanceledException and return an empty list, null,
 * false or nothing instead of throwing. The write actions follow one order: set the state and
 * authorization on the rfi, mark it for sending, store it, write a WorkflowActionUpdate with its
 * participant rows, publish a Prism event, then start the push.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.RfiModule.Enums;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using Field.Strings;
using Prism.Events;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.RfiModule.Services
{
    /// <summary>
    /// Holds no mutable fields of its own, only injected collaborators, so calls interact only
    /// through the repositories and events they share. The [Dependency] properties are filled by
    /// Unity property injection. An instance created with new instead of by the container has them
    /// all null.
    /// </summary>
    public class RfiService : BaseService, IRfiService
    {
        #region Properties

        /// <summary>
        /// Main store for RFI rows; most reads and every workflow write on the rfi itself go
        /// through it.
        /// </summary>
        [Dependency]
        public IRfiRepository RfiRepository { get; set; }

        [Dependency]
        public IAssignmentService AssignmentService { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public IResponseRepository ResponseRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }

        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        [Dependency]
        public ICommentRepository CommentRepository { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IAppSettingService AppSettingsService { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateRepository WorkflowActionUpdateRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateParticipantRepository WorkflowActionUpdateParticipantRepository { get; set; }

        /// <summary>
        /// Carries the Post/Start/Finish events that the UI listens to while a queued action waits
        /// for the background push.
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public IRfiAdditionalResponderRepository RfiAdditionalResponderRepository { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        [Dependency]
        public IRelatedRecordService RelatedRecordService { get; set; }

        /// <summary>
        /// Used only by DeleteDrawingRelatedRecord, to ask the user to confirm before a drawing
        /// link is removed.
        /// </summary>
        [Dependency]
        public IPageDialogService PageDialogService { get; set; }

        /// <summary>
        /// Supplies the per-project saved sort option, sort direction and list filter for the RFI
        /// list.
        /// </summary>
        [Dependency]
        public IListFilterService FilterService { get; set; }

        [Dependency]
        public IRfiProjectSettingsRepository ProjectSettingsRepository { get; set; }

        [Dependency]
        public IRoleByDocumentTypeRepository RoleDocumentTypeRepository { get; set; }

        [Dependency]
        public IUserByDocumentTypeRepository UserDocumentTypeRepository { get; set; }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Answers whether anything queued for upload exists across three queues: RFIs, responses
        /// and attachments.
        /// </summary>
        public async Task<bool> CheckIfAnyPending(CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var dirtyRfis = await RfiRepository.GetAllRecordsPendingSend(linkedCts.Token);
                    var dirtyResponses = await ResponseRepository.GetAllRecordsPendingSend(linkedCts.Token);
                    var dirtyAttachments = await AttachmentRepository.GetAllAttachmentsPendingSend(linkedCts.Token);

                    // If any one of the three queries returns null, the answer is false, even when
                    // another queue has items. For example, 2 pending RFIs plus a null attachment
                    // list give false.
                    if (dirtyRfis != null && dirtyResponses != null && dirtyAttachments != null)
                        return dirtyRfis.Any() || dirtyResponses.Any() || dirtyAttachments.Any();

                    return false;
                }
                catch (OperationCanceledException ex)
                {
                    // Cancellation from either linked token reads as "nothing pending" rather than
                    // an error.
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds the RFI list as the user last saved it. It reads the sort option and direction,
        /// fetches the rows through GetRfiLogAsync, then sorts again in memory by the chosen key.
        /// </summary>
        public async Task<List<Rfi>> GetFilteredRfisAsync(int projectId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    var orderedRfis = new List<Rfi>();
                    // The filter service returns the stored sort as a raw value, which is cast to
                    // SortOption so the switch below can use it.
                    var currentSort = (SortOption)await FilterService.GetSortForList(projectId, WorkItemEntityType.Rfi, linkedCts.Token);
                    var isDescendingSort = await FilterService.IsDecendingSort(projectId, WorkItemEntityType.Rfi, linkedCts.Token);
                    // No paging parameters are passed, so GetRfiLogAsync builds them itself from
                    // this sort and direction and fills in the saved filter.
                    var entitiesAndCount = await GetRfiLogAsync(projectId, currentSort, isDescendingSort, ct).ConfigureAwait(false);
                    var rfis = entitiesAndCount.PagedEntities;

                    switch (currentSort)
                    {
                        // Created and Modified sort on timestamps; the direction flag only picks
                        // OrderBy or OrderByDescending.
                        case SortOption.Created:
                            orderedRfis = isDescendingSort
                                ? rfis.OrderByDescending(x => x.CreatedDateTime).ToList()
                                : rfis.OrderBy(x => x.CreatedDateTime).ToList();
                            break;
                        case SortOption.Modified:
                            orderedRfis = isDescendingSort
                                ? rfis.OrderByDescending(x => x.UpdatedDateTime).ToList()
                                : rfis.OrderBy(x => x.UpdatedDateTime).ToList();
                            break;
                        // Number is compared with StringsAsNumbersComparer instead of the default
                        // string order, so the comparer alone decides where each Number falls.
                        case SortOption.Number:
                            orderedRfis = isDescendingSort
                                ? rfis.OrderByDescending(x => x.Number, new StringsAsNumbersComparer()).ToList()
                                : rfis.OrderBy(x => x.Number, new StringsAsNumbersComparer()).ToList();
                            break;
                        // Drafts are removed entirely, so this list can be shorter than the other
                        // sorts return. The second ordering becomes the main key. Because LINQ
                        // ordering is stable, the due-date order is kept inside the open and
                        // closed groups. A true key sorts first when descending, which is why open
                        // RFIs lead.
                        case SortOption.Due:
                            orderedRfis = rfis.Where(rfi => rfi.WorkflowState != WorkflowState.Draft) // filter out draft rfis first
                                .OrderBy(rfi => rfi.DateDue, new DateTimeOffsetNullableComparer()) // order by date due ASCENDING
                                .OrderByDescending(x => x.WorkflowState != WorkflowState.Closed) // closed rfis go after the open ones
                                .ToList();

                            // if they are descending date due, the whole list is reversed
                            if (isDescendingSort)
                            {
                                // Reversing flips both groups, not just the dates. With descending
                                // sort, closed RFIs come first and due dates run latest to
                                // earliest. For example, open due 1st and 5th plus closed due 3rd
                                // give [open 1st, open 5th, closed 3rd]. Reversed, that becomes
                                // [closed 3rd, open 5th, open 1st].
                                orderedRfis.Reverse();
                            }
                            break;
                        // With no sort, or an unknown value, the repository's own order is
                        // returned unchanged.
                        case SortOption.None:
                        default:
                            orderedRfis = rfis;
                            break;
                    }
                    // The catch below takes every exception, not only cancellation, and any
                    // failure gives the caller an empty list.
                    return orderedRfis;
                }
                catch
                {
                    return new List<Rfi>();
                }
            }
        }

        /// <summary>
        /// Tells whether the RFI with this ClientId matches the caller's filter, or else the saved
        /// list filter for the project.
        /// </summary>
        public async Task<bool> IsRfiInFilteredList(int projectId, CancellationToken ct, PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams, Guid ClientId)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var isFullPull = rfiPaginatedPullQueryParams == default;
                    // Without caller parameters a default parameter object is used. A filter the
                    // caller supplies wins over the saved one.
                    var rfiPullParams = rfiPaginatedPullQueryParams ?? new PaginatedPullQueryParams<RfiListFilter>();
                    // When the caller passes parameters whose EntityFilter is null, the saved
                    // filter is written into the caller's own object, which the caller then still
                    // holds.
                    rfiPullParams.EntityFilter = rfiPaginatedPullQueryParams?.EntityFilter ?? await FilterService.GetFilterForList<RfiListFilter>(projectId, WorkItemEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                    return await RfiRepository.IsRfiInFilteredProjectList(projectId, ClientId, rfiPullParams, linkedCts.Token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Any exception, including cancellation, answers false, so a failed lookup
                    // looks the same as "not in the list".
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns one page of RFIs and the count of the whole filtered query, and rewrites each
        /// row's displayed state from its local send flags.
        /// </summary>
        public async Task<PagedEntitiesAndEntireQueryCount<Rfi>> GetRfiLogAsync(int projectId, SortOption sortBy, bool isDescendingSort, CancellationToken ct, PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams = default, bool includeDeleted = false)
        {
            var rfis = new List<Rfi>();
            var entireQueryCount = 0;
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var isFullPull = rfiPaginatedPullQueryParams == default;
                    // Sort and direction from the arguments apply only when no parameter object is
                    // given; a caller's object keeps its own Sort and IsDescendingingSort.
                    if (rfiPaginatedPullQueryParams == default)
                    {
                        rfiPaginatedPullQueryParams = new PaginatedPullQueryParams<RfiListFilter>();
                        rfiPaginatedPullQueryParams.Sort = sortBy;
                        rfiPaginatedPullQueryParams.IsDescendingingSort = isDescendingSort;
                    }
                    var rfiPullParams = rfiPaginatedPullQueryParams;
                    // The saved filter fills in only a missing EntityFilter, and it is written
                    // onto the same object the caller passed.
                    rfiPullParams.EntityFilter = rfiPaginatedPullQueryParams?.EntityFilter ?? await FilterService.GetFilterForList<RfiListFilter>(projectId, WorkItemEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);

                    // The page and the total count are two separate repository queries over the
                    // same parameters; includeDeleted is passed only to the page query.
                    rfis = await RfiRepository.ReadAllRfisForProjectWithFilters(projectId, rfiPullParams, linkedCts.Token, includeDeleted).ConfigureAwait(false);
                    entireQueryCount = await RfiRepository.ReadCountOfAllRfisForProjectWithFilters(projectId, rfiPullParams, linkedCts.Token).ConfigureAwait(false);
                    // A null page becomes an empty list but keeps the count already read.
                    if (rfis == default){ return new PagedEntitiesAndEntireQueryCount<Rfi>(new List<Rfi>(), entireQueryCount); }

                    // These state changes are made on the loaded objects for display only; nothing
                    // is written back here.
                    foreach (var rfi in rfis)
                    {
                        // Get pending status
                        if (rfi.IsPendingSend)
                        {
                            rfi.WorkflowState = WorkflowState.Pending;
                        }
                        // HasSendError is checked after IsPendingSend, so an RFI with both flags
                        // shows Unsent.
                        if (rfi.HasSendError)
                        {
                            rfi.WorkflowState = WorkflowState.Unsent;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }

                // If cancellation happens between the two queries, the rows already read are
                // returned with a count of 0. If it happens before the first query, an empty list
                // with 0 is returned.
                return new PagedEntitiesAndEntireQueryCount<Rfi>(rfis, entireQueryCount);
            }
        }

        /// <summary>
        /// Stores an RFI in the given state, queues it and its participants for upload, and tells
        /// the UI that posting has started.
        /// </summary>
        public async Task SaveRfiAsync(Rfi rfi, List<Assignment> participantAssignments, WorkflowState workflowState, bool allowAutoNavigate = false, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    rfi.WorkflowState = workflowState;
                    // Sets an authorization mask that the UI can use before the server returns
                    // one; see GetProvisionalActionAuthorization.
                    rfi.ActionAuthorization = GetProvisionalActionAuthorization(workflowState);
                    rfi.MarkForSending();

                    // Matched by ClientId, because a new RFI has no server Id yet.
                    await RfiRepository.UpsertByClientId(rfi, linkedCts.Token).ConfigureAwait(false);
                    var identifier = new ProjectItemIdentifier(rfi);

                    // Every assignment becomes a participant tied to the RFI through its ClientId,
                    // and the repository merges these into the stored set.
                    var participants = participantAssignments.Select(x => CreateParticipantFromAssignment(x, rfi)).ToList();
                    await ParticipantRepository.MergeNewlyCreatedParticipantAssignmentsForEntity(participants, identifier, ParticipantEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);

                    // Published with stillPosting true before the push starts, so listeners can
                    // show the posting state; allowAutoNavigate is passed through unchanged.
                    EventAggregator.GetEvent<PostProjectItemEvent>()
                        .Publish(new ProjectItemPostStateChanged(stillPosting: true, false, identifier, allowAutoNavigate));
                    // Starting the push after the local writes means the queued rows are already
                    // stored when the sync manager looks for them.
                    SyncManager.StartBackgroundPush();

                    // Telemetry records only identifiers. It runs after the push has started, so a
                    // cancellation before this point skips the event but keeps the writes already
                    // made.
                    var sendLog = new Dictionary<string, string>()
                    {
                        {"ClientId", rfi.ClientId.ToString()},
                        {"Enterprise", rfi.EnterpriseId.ToString()},
                        {"BusinessUnitId", rfi.BusinessUnitId.ToString()},
                        {"ProjectId", rfi.ProjectId.ToString()}
                    };
                    Telemetry.TrackEvent("RfiModule", "RfiService", "SaveRfiAsync", sendLog);
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Drafts get a mask combining every authorization flag listed. Every other state gets the
        /// single fixed value returned at the end.
        /// </summary>
        private long GetProvisionalActionAuthorization(WorkflowState workflowState)
        {
            // every possible action is authorized for drafts
            if (workflowState == WorkflowState.Draft)
            {
                var mask = RfiActionAuthorization.CanSend | RfiActionAuthorization.CanClose |
                           RfiActionAuthorization.CanEdit | RfiActionAuthorization.CanUploadAttachment |
                           RfiActionAuthorization.CanDeleteAttachment | RfiActionAuthorization.CanAddParticipant |
                           RfiActionAuthorization.CanDeleteParticipant | RfiActionAuthorization.CanComment |
                           RfiActionAuthorization.CanDelete | RfiActionAuthorization.CanCreateRelated |
                           RfiActionAuthorization.CanChangeState | RfiActionAuthorization.CanModifyAdditionalResponders;
                // ActionAuthorization holds a long, so the flags enum is cast before it is stored.
                return (long) mask;
            }

            return 0x0000000000000040;
        }

        /// <summary>
        /// Marks the RFI for deletion and queues it, rather than removing the row; the row stays
        /// locally until the push handles it. DeleteRfiAndRelatedErrors and DeleteRfi remove rows
        /// at once.
        /// </summary>
        public async Task DeleteRfiAsync(Rfi rfi, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    rfi.MarkForDeletion();
                    await RfiRepository.UpsertByClientId(rfi, linkedCts.Token).ConfigureAwait(false);
                    SyncManager.StartBackgroundPush();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Moves a draft to Sent, records a workflow action update with the full participant list,
        /// and signals the UI that sending has started.
        /// </summary>
        public async Task SendDraftRfi(Rfi rfi, List<Assignment> participantAssignments, CancellationToken token = default)
        {
            // A null rfi returns at once, with no writes, event or push.
            if (rfi == default) return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    rfi.WorkflowState = WorkflowState.Sent;
                    // Authorization is cleared to 0, so no action is allowed on the local copy
                    // until newer data replaces it.
                    rfi.ActionAuthorization = 0;
                    rfi.MarkForSending();
                    await RfiRepository.UpsertByClientId(rfi, linkedCts.Token);

                    // The update row records this state change as a separate queued item, linked
                    // to the RFI it was built from.
                    var postActionUpdate = new WorkflowActionUpdate(rfi);
                    await WorkflowActionUpdateRepository.Upsert(postActionUpdate, linkedCts.Token).ConfigureAwait(false);
                    var identifier = new ProjectItemIdentifier(rfi);

                    // New participants are merged before the read below, so the update covers the
                    // existing and the newly added assignments together.
                    var newParticipants = participantAssignments.Select(x => CreateParticipantFromAssignment(x, rfi)).ToList();
                    await ParticipantRepository.MergeNewlyCreatedParticipantAssignmentsForEntity(newParticipants, identifier, ParticipantEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);

                    var participants = await ParticipantRepository.GetParticipantAssignments(new ProjectItemIdentifier(rfi), ParticipantEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                    // One participant row per assignment, each keyed by the update's ClientId so
                    // it stays joined to the update that was just stored.
                    var updateParticipants = participants.Select(x => new WorkflowActionUpdateParticipant()
                    {
                        AssignmentId = x.AssignmentId,
                        AssignmentType = x.AssignmentType,
                        WorkflowActionUpdateClientId = postActionUpdate.ClientId
                    });
                    await WorkflowActionUpdateParticipantRepository.UpsertAll(updateParticipants.ToList(), linkedCts.Token).ConfigureAwait(false);

                    // The event carries only the identifier; listeners look up whatever else they
                    // need.
                    EventAggregator.GetEvent<StartSendEvent>().Publish(new ProjectItemIdentifier(rfi));
                    SyncManager.StartBackgroundPush();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Builds an unsaved participant. Id and EntityId are 0 and the link to the RFI is
        /// EntityClientId, because an RFI not yet synced has no server Id.
        /// </summary>
        private Participant CreateParticipantFromAssignment(Assignment assignment, Rfi rfi)
        {
            return new Participant()
            {
                EnterpriseId = rfi.EnterpriseId,
                AssignmentId = assignment.AssignmentId,
                AssignmentType = assignment.AssignmentType,
                Id = 0,
                EntityId = 0,
                EntityClientId = rfi.ClientId,
                EntityType = ParticipantEntityType.Rfi
            };
        }

        /// <summary>
        /// Reassigns the RFI to ToAssignment, sets it to Forwarded, and queues the change with an
        /// optional comment and the given participants. ToAssignment must not be null, because it
        /// is read without a check.
        /// </summary>
        public async Task ForwardRfi(Rfi rfi, Assignment ToAssignment, List<Assignment> participantAssignments, RichText commentRichText,
            CancellationToken token = default)
        {
            if (rfi == default) return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    rfi.ToAssignmentId = ToAssignment.AssignmentId;
                    rfi.ToAssignmentType = ToAssignment.AssignmentType;
                    rfi.WorkflowState = WorkflowState.Forwarded;
                    rfi.ActionAuthorization = 0;
                    rfi.MarkForSending();
                    // Uses Upsert here, whereas SaveRfiAsync and SendDraftRfi match on ClientId
                    // with UpsertByClientId.
                    await RfiRepository.Upsert(rfi, linkedCts.Token);

                    // A null commentRichText leaves Comment and CommentHtml null, so forwarding
                    // without a comment is allowed.
                    var postActionUpdate = new WorkflowActionUpdate(rfi)
                    {
                        Comment = commentRichText?.Text,
                        CommentHtml = commentRichText?.HtmlText
                    };
                    await WorkflowActionUpdateRepository.Upsert(postActionUpdate, linkedCts.Token).ConfigureAwait(false);

                    // Unlike SendDraftRfi, the update's participants are only the assignments
                    // passed in, not the stored participant list.
                    var updateParticipants = participantAssignments.Select(x => new WorkflowActionUpdateParticipant()
                    {
                        AssignmentId = x.AssignmentId,
                        AssignmentType = x.AssignmentType,
                        WorkflowActionUpdateClientId = postActionUpdate.ClientId
                    });
                    await WorkflowActionUpdateParticipantRepository.UpsertAll(updateParticipants.ToList(), linkedCts.Token).ConfigureAwait(false);

                    EventAggregator.GetEvent<StartForwardEvent>().Publish(new ProjectItemIdentifier(rfi));
                    SyncManager.StartBackgroundPush();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Creates a comment from the current user on the RFI, queues it, and returns it. Returns
        /// null for a null rfi or on cancellation.
        /// </summary>
        public async Task<Comment> AddComment(Rfi rfi, RichText commentRichText, CancellationToken token = default)
        {
            if (rfi == default) return null;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The user is read first, only to set the commenter's name on the returned
                    // object.
                    var user = await ContactRepository.ReadUser(AppSettingsService.CurrentUserGlobalUserId, linkedCts.Token).ConfigureAwait(false);
                    // EntityId uses the RFI's server Id, so the comment is keyed by Id rather than
                    // ClientId.
                    var commentToSend = new Comment()
                    {
                        EntityId = rfi.Id,
                        EnterpriseId = rfi.EnterpriseId,
                        CommentText = commentRichText?.Text,
                        CommentHtml = commentRichText?.HtmlText,
                        GlobalUserId = AppSettingsService.CurrentUserGlobalUserId,
                        CommentTime = DateTimeOffset.Now,
                        EntityType = CommentEntityType.Rfi
                    };
                    commentToSend.MarkForSending();
                    await CommentRepository.Create(commentToSend, linkedCts.Token).ConfigureAwait(false);
                    SyncManager.StartBackgroundPush();
                    // CommenterName is set after Create and after the push starts, on the object
                    // returned to the caller.
                    if (user != null)
                    {
                        commentToSend.CommenterName = user.Name;
                    }
                    return commentToSend;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Records a response from the current user, marks that user as an additional responder who
        /// has responded, and moves the RFI to Responded.
        /// </summary>
        public async Task RespondToRfi(Rfi rfi, RichText responseRichText, CancellationToken token = default)
        {
            if (rfi == default) return;
            // Defaults to the Response label; it changes to Answer only when the latest response
            // already carries the Response label.
            var responseType = RfiLocalization.Response;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // GetRfiResponses puts pending responses first, then the newest, so First() is
                    // the pending or most recent one. For example, if the latest is Response the
                    // new one becomes Answer. If none exist, or the latest is Answer, it stays
                    // Response.
                    var responses = await GetRfiResponses(rfi.Id, CancellationToken.None);
                    if (responses.Any())
                    {
                        var lastResponse = responses.First();
                        if (lastResponse.ResponseType.Equals(RfiLocalization.Response))
                        {
                            responseType = RfiLocalization.Answer;
                        }
                    }

                    var response = new Response()
                    {
                        RfiId = rfi.Id,
                        EnterpriseId = rfi.EnterpriseId,
                        FromGlobalUserId = AppSettingsService.CurrentUserGlobalUserId,
                        ToAssignmentId = rfi.AssignedToAssignmentId,
                        ToAssignmentType = rfi.AssignedToAssignmentType,
                        ResponseText = responseRichText?.Text,
                        ResponseHtmlText = responseRichText?.HtmlText,
                        ResponseTime = DateTimeOffset.Now,
                        ResponseType = responseType
                    };

                    var additionalResponders = await GetRfiAdditionalResponders(rfi.Id, default).ConfigureAwait(false);
                    // The current user is matched only as a User-type responder, by comparing
                    // AssignmentId with the global user id; role or group assignments are not
                    // matched.
                    var selected = additionalResponders.FirstOrDefault(x =>
                        x.AssignmentType == AssignmentType.User &&
                        x.AssignmentId == AppSettingsService.CurrentUserGlobalUserId);
                    if (selected != default)
                    {
                        selected.HasResponded = true;
                        await RfiAdditionalResponderRepository.Update(selected, linkedCts.Token).ConfigureAwait(false);
                    }

                    // Only the response is marked for sending. The RFI is stored with state
                    // Responded and authorization 0, but MarkForSending is not called on it here.
                    response.MarkForSending();
                    rfi.WorkflowState = WorkflowState.Responded;
                    rfi.ActionAuthorization = 0;
                    // The response is created before the RFI is stored; a cancellation between the
                    // two leaves the response queued and the RFI unchanged.
                    await ResponseRepository.Create(response, linkedCts.Token).ConfigureAwait(false);
                    await RfiRepository.Upsert(rfi, linkedCts.Token).ConfigureAwait(false);

                    EventAggregator.GetEvent<StartResponseEvent>().Publish(new ProjectItemIdentifier(rfi));
                    SyncManager.StartBackgroundPush();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Moves the RFI to AnswerMarked and queues an update with its stored participants.
        /// </summary>
        public async Task MarkRfiAsAnswered(Rfi rfi, CancellationToken token = default)
        {
            if (rfi == null) return;
            // Closed and already answer-marked RFIs are left alone, so a repeated call does not
            // queue a second update.
            if (rfi.WorkflowState == WorkflowState.Closed || rfi.WorkflowState == WorkflowState.AnswerMarked) return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    rfi.WorkflowState = WorkflowState.AnswerMarked;
                    rfi.ActionAuthorization = 0;
                    rfi.MarkForSending();
                    await RfiRepository.Upsert(rfi, linkedCts.Token).ConfigureAwait(false);

                    var postActionUpdate = new WorkflowActionUpdate(rfi);
                    await WorkflowActionUpdateRepository.Upsert(postActionUpdate, linkedCts.Token).ConfigureAwait(false);
                    // Participants are read from storage; none are added here, unlike
                    // SendDraftRfi.
                    var participants = await ParticipantRepository.GetParticipantAssignments(new ProjectItemIdentifier(rfi), ParticipantEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                    var updateParticipants = participants.Select(x => new WorkflowActionUpdateParticipant()
                    {
                        AssignmentId = x.AssignmentId,
                        AssignmentType = x.AssignmentType,
                        WorkflowActionUpdateClientId = postActionUpdate.ClientId
                    });
                    await WorkflowActionUpdateParticipantRepository.UpsertAll(updateParticipants.ToList(), linkedCts.Token).ConfigureAwait(false);

                    EventAggregator.GetEvent<StartMarkAnsweredEvent>().Publish(new ProjectItemIdentifier(rfi));
                    SyncManager.StartBackgroundPush();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Loads the full RFI by server Id or ClientId and attaches the participants' display
        /// names.
        /// </summary>
        public async Task<Rfi> GetExpandedRfiAsync(ProjectItemIdentifier rfiIdentifier, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // Rfi Identifier cannot be blank
                    if (rfiIdentifier.ItemId == 0 && rfiIdentifier.ItemClientId == Guid.Empty)
                    {
                        return null;
                    }

                    var foundRfi = await RfiRepository.ReadExpandedRfi(rfiIdentifier, linkedCts.Token).ConfigureAwait(false);

                    if (foundRfi != null) 
                    {
                        // Names are attached only when the RFI exists and the names query returns
                        // a list; otherwise ParticipantFullNames keeps whatever the repository
                        // loaded.
                        var ccList = await ParticipantRepository.GetParticipantAssignmentNames(rfiIdentifier, ParticipantEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                        if (ccList != null)
                        {
                            foundRfi.ParticipantFullNames = ccList;
                        }
                    }

                    return foundRfi;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the RFIs waiting to upload, or an empty list on cancellation.
        /// </summary>
        public async Task<List<Rfi>> GetPendingRfisToSend(CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var rfisPosting = await RfiRepository.GetAllRecordsPendingSend(linkedCts.Token).ConfigureAwait(false);
                    return rfisPosting;
                }
                catch (OperationCanceledException)
                {
                    return new List<Rfi>();
                }
            }
        }

        /// <summary>
        /// Returns the RFIs whose upload failed; UserHasErroredRfis runs the same query.
        /// </summary>
        public async Task<List<Rfi>> GetUnsentRfis(CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var errorRfis = await RfiRepository.GetAllRecordsWithSendError(linkedCts.Token).ConfigureAwait(false);
                    return errorRfis;
                }
                catch (OperationCanceledException)
                {
                    return new List<Rfi>();
                }
            }
        }

        /// <summary>
        /// This function gets the items that didn't queue because of an error when syncing.
        /// </summary>
        /// <returns></returns>
        public async Task<List<TeamError>> GetSyncErrorsForRfi(Guid rfiClientId, CancellationToken token = default)
        {
            // Errors are found by the RFI's ClientId, so they can be read even for an RFI never
            // given a server Id.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var errors = await TeamErrorRepository.GetItemTeamErrors(rfiClientId, linkedCts.Token).ConfigureAwait(false);
                    return errors;
                }
                catch (OperationCanceledException)
                {
                    return new List<TeamError>();
                }
            }
        }

        /// <summary>
        /// Treats a null result the same as an empty one, so only a non-empty list answers true.
        /// </summary>
        public async Task <bool> UserHasErroredRfis(CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var erroredRfis = await RfiRepository.GetAllRecordsWithSendError(linkedCts.Token).ConfigureAwait(false);
                    return erroredRfis != null && erroredRfis.Any();
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes this Rfi AND all associated errors from the local DB
        /// </summary>
        /// <param name="rfiClientId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task DeleteRfiAndRelatedErrors(Guid rfiClientId, CancellationToken token = default)
        {
            // The RFI is removed first. A cancellation between the two deletes leaves its errors
            // stored without the RFI.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    await RfiRepository.DeleteByClientId(rfiClientId, linkedCts.Token).ConfigureAwait(false);
                    await TeamErrorRepository.DeleteItemTeamErrors(rfiClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Clears only the error rows and keeps the RFI itself, for example to let a failed upload
        /// be tried again.
        /// </summary>
        public async Task DeleteRelatedErrors(Guid rfiClientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    await TeamErrorRepository.DeleteItemTeamErrors(rfiClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Returns the stored participant assignments for the RFI, or an empty list on
        /// cancellation.
        /// </summary>
        public async Task<List<Assignment>> GetRfiParticipantAssignments(ProjectItemIdentifier rfiIdentifier, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await ParticipantRepository.GetParticipantAssignments(rfiIdentifier, ParticipantEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Assignment>();
                }
            }
        }

        /// <summary>
        /// Orders responses pending-first, then newest first. For example, a pending one from
        /// Monday comes before a synced one from Tuesday. RespondToRfi depends on this order.
        /// </summary>
        public async Task<List<Response>> GetRfiResponses(long rfiId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var responses = await ResponseRepository.ReadRfiResponses(rfiId, linkedCts.Token).ConfigureAwait(false);
                    return responses
                        .OrderByDescending(r => r.IsPendingSend)
                        .ThenByDescending(r => r.ResponseTime)
                        .ToList();
                }
                catch (OperationCanceledException)
                {
                    return new List<Response>();
                }
            }
        }

        /// <summary>
        /// Returns the RFI's attachments, looked up by identifier, or an empty list on
        /// cancellation.
        /// </summary>
        public async Task<List<Attachment>> GetRfiAttachments(ProjectItemIdentifier rfiIdentifier, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await AttachmentRepository.ReadAttachments(rfiIdentifier, AttachmentEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Attachment>();
                }
            }
        }

        /// <summary>
        /// Comments are looked up by the RFI's server Id.
        /// </summary>
        public async Task<List<Comment>> GetRfiComments(long rfiId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    return await CommentRepository.ReadComments(rfiId, CommentEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Comment>();
                }
            }
        }

        /// <summary>
        /// Builds one history list from three sources. Plain activity logs are used except
        /// Modified, StateChanged and AttachmentUploaded. Modified entries carry their change logs.
        /// State and file entries come from the highlight history. Everything is sorted newest
        /// first.
        /// </summary>
        public async Task<List<ActivityLog>> GetRfiActivityLogs(long rfiId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var activityLogs = await ActivityLogRepository.ReadActivityLogs(rfiId, new List<WorkItemEntityType> {WorkItemEntityType.Rfi}, linkedCts.Token).ConfigureAwait(false);
                    var changeLogs = await ChangeLogRepository.ReadChangeLogs(rfiId, linkedCts.Token).ConfigureAwait(false);
                    var activityLogsWithProperties = await ActivityLogRepository.ReadHighlightHistory(rfiId, new List<WorkItemEntityType> { WorkItemEntityType.Rfi }, linkedCts.Token).ConfigureAwait(false);

                    // Modified entries are taken out of the full log, so each one appears once: in
                    // this list, with its changes attached.
                    var activityLogModifications = activityLogs.Where(a => a.ActionName == "Modified").ToList();
                    // State changes and file uploads come from the property-level history instead
                    // of the plain entries, which the filter below drops.
                    var activityLogStateChanges = activityLogsWithProperties.Where(a => a.PropertyName == "State" || a.PropertyName == "FileName").ToList();

                    // Change logs are matched to their entry by ActivityLogId; an entry with no
                    // matches gets an empty list.
                    activityLogModifications.ForEach(a => a.ChangeLogs = changeLogs.Where(c => c.ActivityLogId == a.Id).ToList());
                    var RfiActivityLogs = activityLogs.Where(a => a.ActionName != "Modified" && a.ActionName != "StateChanged" && a.ActionName != "AttachmentUploaded").ToList();
                    return RfiActivityLogs.Concat(activityLogModifications).Concat(activityLogStateChanges).OrderByDescending(a => a.ActivityTime).ToList();
                }
                catch (OperationCanceledException)
                {
                    return new List<ActivityLog>();
                }
            }
        }

        /// <summary>
        /// Builds the summary history. It takes entries whose property value is one of two fixed
        /// codes, the latest State change with one of two other codes, and the latest Modified
        /// entry. These are sorted newest first, then the Created entry is added at the end
        /// whatever its time.
        /// </summary>
        public async Task<List<ActivityLog>> GetRfiActivityLogsWithProperties(long rfiId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var rfiActivityLogsWithProperties = await ActivityLogRepository.ReadHighlightHistory(rfiId, new List<WorkItemEntityType> { WorkItemEntityType.Rfi }, linkedCts.Token).ConfigureAwait(false);
                    var rfiHighlightActivityLogs = rfiActivityLogsWithProperties.Where(a => a.PropertyValue == "1" || a.PropertyValue == "6").ToList();
                    var fullRfiActivityLogs = await ActivityLogRepository.ReadActivityLogs(rfiId, new List<WorkItemEntityType> { WorkItemEntityType.Rfi }, linkedCts.Token).ConfigureAwait(false);
                    var rfiMostRecentModification = fullRfiActivityLogs.Where(a => a.ActionName == "Modified").OrderByDescending(a => a.ActivityTime).FirstOrDefault();
                    var rfiCreatedActivityLog = fullRfiActivityLogs.Where(a => a.ActionName == "Created").OrderByDescending(a => a.ActivityTime).FirstOrDefault();
                    var rfiMostRecentResponse = rfiActivityLogsWithProperties.Where( a => a.PropertyName == "State")
                        .Where(a => a.PropertyValue == "4" || a.PropertyValue == "3")
                        .OrderByDescending(a => a.ActivityTime)
                        .FirstOrDefault();
                    
                    if (rfiMostRecentResponse != null) { rfiHighlightActivityLogs.Add(rfiMostRecentResponse); }
                    if (rfiMostRecentModification != null) { rfiHighlightActivityLogs.Add(rfiMostRecentModification); }
                    // Sorting happens before Created is added, so the creation entry always sits
                    // last, even if its time is later than others.
                    rfiHighlightActivityLogs = rfiHighlightActivityLogs.OrderByDescending(a => a.ActivityTime).ToList();
                    if (rfiCreatedActivityLog != null) { rfiHighlightActivityLogs.Add(rfiCreatedActivityLog); }
                    return rfiHighlightActivityLogs;
                }
                catch (OperationCanceledException)
                {
                    return new List<ActivityLog>();
                }
            }
        }

        /// <summary>
        /// Sorted by ActivityLogId descending, which keeps properties of the same log entry
        /// together.
        /// </summary>
        public async Task<List<ActivityLogProperty>> GetRfiActivityLogProperties(long rfiId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var activityLogs = await ActivityLogPropertyRepository.ReadEntityActivityLogProperties(rfiId, linkedCts.Token).ConfigureAwait(false);
                    return activityLogs.OrderByDescending(a => a.ActivityLogId).ToList();
                }
                catch (OperationCanceledException)
                {
                    return new List<ActivityLogProperty>();
                }
            }
        }

        public async Task<List<ChangeLog>> GetRfiChangeLogs(long rfiId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    return await ChangeLogRepository.ReadChangeLogs(rfiId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<ChangeLog>();
                }
            }
        }

        /// <summary>
        /// Passes the ClientId along with the number and project, so the repository can tell the
        /// RFI being edited apart from others; cancellation answers false.
        /// </summary>
        public async Task<bool> CheckIfRfiNumberExists(string rfiNumber, int projectId, Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await RfiRepository.CheckIfRfiNumberExists(rfiNumber, projectId, clientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Determines if any attachments for an Rfi are pending sync
        /// </summary>
        /// <param name="id">Rfi Id</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>Task<bool></returns>
        public async Task<bool> HasAttachmentsPendingSync(long id, CancellationToken token = default)
        {
            // An Id of 0 answers true without a query, so an RFI never synced always counts as
            // having pending attachments.
            if (id == 0)
            {
                //if the Rfi doesn't have an Id, it hasn't been through an initial sync
                return true;
            }
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByEntityId(id, AttachmentEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                    return pendingAttachments.Any();
                }
                catch (OperationCanceledException)
                {
                    // Cancellation answers false, the opposite of the Id-0 case above.
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the additional responders for the RFI's server Id, or an empty list on
        /// cancellation.
        /// </summary>
        public async Task<List<RfiAdditionalResponder>> GetRfiAdditionalResponders(long rfiId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await RfiAdditionalResponderRepository.GetAdditionalRespondersByRfiId(rfiId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException ex)
                {
                    return new List<RfiAdditionalResponder>();
                }
            }
        }

        /// <summary>
        /// Looks up the default recipient mapped to this document type in the project settings,
        /// then loads the full Assignment through the assignment service. Returns null when no
        /// mapping exists or on cancellation.
        /// </summary>
        public async Task<Assignment> GetDefaultToAssignmentForType(long projectSettingId, long docTypeId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var baseAssignment = await UserDocumentTypeRepository.ReadAssignmentForUserDocumentTypeMapping(projectSettingId, WorkItemEntityType.Rfi, docTypeId, linkedCts.Token)
                        .ConfigureAwait(false);
                    if (baseAssignment != null)
                    {
                        // The mapping stores the type as a raw value, which is cast to
                        // AssignmentType for the lookup.
                        var retAssignment = await AssignmentService.GetAssignment(baseAssignment.Id, (AssignmentType)baseAssignment.Type, linkedCts.Token).ConfigureAwait(false);
                        return retAssignment;
                    }

                    return null;
                }
                catch (OperationCanceledException ex)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the document type mapped to the current user's role in the project, or null on
        /// cancellation.
        /// </summary>
        public async Task<DocumentType> GetDefaultDocumentTypeForUser(int projectId,  CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await RoleDocumentTypeRepository.ReadDocumentTypeForUserRole(projectId, WorkItemEntityType.Rfi, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException ex)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sent, Forwarded and Responded put the ball with the To party; Open and Answered put it
        /// with the From party. Any other state, or a missing Id on the chosen side, returns null.
        /// </summary>
        public Assignment GetBallInCourtAssignment(Rfi rfi)
        {
            Assignment ballInCourtAssignment = null;
            if (rfi != null)
            {
                switch (rfi.WorkflowState)
                {
                    case WorkflowState.Sent:
                    case WorkflowState.Forwarded:
                    case WorkflowState.Responded:
                        if (rfi.ToAssignmentId.HasValue)
                        {
                            ballInCourtAssignment = new Assignment()
                            {
                                AssignmentId = rfi.ToAssignmentId.Value,
                                AssignmentType = rfi.ToAssignmentType
                            };
                        }
                        break;
                    case WorkflowState.Open:
                    case WorkflowState.Answered:
                        if (rfi.FromAssignmentId.HasValue)
                        {
                            ballInCourtAssignment = new Assignment()
                            {
                                AssignmentId = rfi.FromAssignmentId.Value,
                                AssignmentType = rfi.FromAssignmentType
                            };
                        }
                        break;
                    default:
                        break;
                }
            }
            return ballInCourtAssignment;
        }

        /// <summary>
        /// Uses the same state groups as GetBallInCourtAssignment. States not listed, such as
        /// AnswerMarked or Unsent, keep the initial None, as a null rfi does.
        /// </summary>
        public BallInCourtState GetBallInCourtState(Rfi rfi)
        {
            var ballInCourtState = BallInCourtState.None;
            if (rfi != null)
            {
                switch (rfi.WorkflowState)
                {
                    case WorkflowState.Sent:
                    case WorkflowState.Forwarded:
                    case WorkflowState.Responded:
                        ballInCourtState = BallInCourtState.To;
                        break;
                    case WorkflowState.Open:
                    case WorkflowState.Answered:
                        ballInCourtState = BallInCourtState.From;
                        break;
                    case WorkflowState.Draft:
                    case WorkflowState.Pending:
                    case WorkflowState.Closed:
                        ballInCourtState = BallInCourtState.None;
                        break;
                }
            }
            return ballInCourtState;
        }

        /// <summary>
        /// Creates a relationship between this Rfi and a Drawing
        /// </summary>
        /// <param name="rfi">The Rfi</param>
        /// <param name="drawingId">The Id of the Drawing</param>
        public async Task RelateToDrawing(Rfi rfi, long drawingId, CancellationToken token = default)
        {
            // A null rfi or a drawing id below 1 is ignored.
            if (rfi == null || drawingId < 1) return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // An existing link in the same direction returns early, so repeated calls do
                    // not create duplicate records.
                    var existing = await RelatedRecordRepository.ReadRelatedRecordForRelationship(rfi.Id.ToString(), WorkItemEntityType.Rfi, drawingId.ToString(), WorkItemEntityType.DrawingRevision, linkedCts.Token).ConfigureAwait(false);
                    if (existing != null) return;

                    // Ids are stored as strings and the link is a PEER relation from the RFI to
                    // the drawing revision.
                    var relatedRecord = new RelatedRecord
                    {
                        EntityId = rfi.Id.ToString(),
                        EntityTypeId = (int)WorkItemEntityType.Rfi,
                        OtherEntityId = drawingId.ToString(),
                        OtherEntityTypeId = (int)WorkItemEntityType.DrawingRevision,
                        RelationType = "PEER"
                    };
                    relatedRecord.MarkForSending();
                    await RelatedRecordRepository.Create(relatedRecord, linkedCts.Token).ConfigureAwait(false);
                    SyncManager.StartBackgroundPush();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        public async Task<bool> DeleteDrawingRelatedRecord(long drawingId, ProjectItemIdentifier identifier, CancellationToken token = default)
        {
            // The start event fires before the dialog, whether or not the user then confirms.
            EventAggregator.GetEvent<StartDeleteDrawingEvent>().Publish(identifier);

            // The dialog is not tied to the token. Cancel returns false; confirming with no stored
            // link returns true; otherwise the result of the delete is returned.
            bool shouldDelete = await PageDialogService.DisplayAlertAsync(String.Empty,
                    FieldLocalization.DeleteRelatedDrawingDialogText,
                    FieldLocalization.Delete,
                    FieldLocalization.Cancel).ConfigureAwait(false);

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    if (shouldDelete)
                    {
                        var relatedDrawing = await RelatedRecordRepository.ReadRelatedRecordForRelationship(identifier.ItemId.ToString(),
                                WorkItemEntityType.Rfi,
                                drawingId.ToString(),
                                WorkItemEntityType.DrawingRevision,
                                linkedCts.Token).ConfigureAwait(false);
                        
                        if (relatedDrawing != null)
                        {
                            shouldDelete = await RelatedRecordService.DeleteRelatedRecord(relatedDrawing).ConfigureAwait(false);
                            // The finish event fires only when a link was found and the delete was
                            // attempted, whatever its result.
                            EventAggregator.GetEvent<FinishDeleteDrawingEvent>().Publish(identifier);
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
        /// Determines if any responses are pending sync for an Rfi
        /// </summary>
        /// <param name="id">Rfi Id</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>Task<bool></returns>
        public async Task<bool> HasResponsesPendingSync(long id, CancellationToken token = default)
        {
            // Counts only responses queued for upload for this RFI Id; cancellation answers false.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var pendingResponses = await ResponseRepository.GetAllRecordsPendingSendForRfi(id, linkedCts.Token).ConfigureAwait(false);
                    return pendingResponses.Any();
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// True when anything for this RFI Id is queued: responses, the RFI row, attachments, or a
        /// stored workflow action update. All four queries run one after another, even once one is
        /// true.
        /// </summary>
        public async Task<bool> RfiPendingSync(long id, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var pendingResponses = (await ResponseRepository.GetAllRecordsPendingSendForRfi(id, linkedCts.Token).ConfigureAwait(false)).Any();
                    var pendingSend = (await RfiRepository.GetRfiPendingSend(id, linkedCts.Token).ConfigureAwait(false)).Any();
                    var pendingAttachments = (await AttachmentRepository.GetAllAttachmentsPendingSendByEntityId(id, AttachmentEntityType.Rfi, linkedCts.Token).ConfigureAwait(false)).Any();
                    // Any stored update row for this entity counts as a pending state change,
                    // whatever it holds.
                    var pendingStateChange = await WorkflowActionUpdateRepository.GetByEntityId(id, WorkItemEntityType.Rfi, linkedCts.Token).ConfigureAwait(false) != null;
                    return pendingResponses || pendingSend || pendingAttachments || pendingStateChange;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Stores the RFI as given without calling MarkForSending or starting a push, so this
        /// method by itself does not queue an upload.
        /// </summary>
        public async Task UpdateRfi(Rfi rfi, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    await RfiRepository.Upsert(rfi, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Hard-deletes the local row found by identifier; an identifier with no match does
        /// nothing, and no upload is queued.
        /// </summary>
        public async Task DeleteRfi(ProjectItemIdentifier rfiIdentifier, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var rfi = await RfiRepository.ReadExpandedRfi(rfiIdentifier, linkedCts.Token).ConfigureAwait(false);
                    if (rfi != null)
                    {
                        await RfiRepository.Delete(rfi, linkedCts.Token).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Gets the project settings stored on the device for RFIs
        /// </summary>
        /// <param name="projectId">Id of the project</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>RfiProjectSettings object or null (if error, or only during a hydrate)</returns>
        public async Task<RfiProjectSettings> GetRfiProjectSettings(int projectId, CancellationToken token = default)
        {
            // Cancellation returns null, just as a project with no stored settings may.
            using(var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await ProjectSettingsRepository.ReadProjectSettingsByProjectId(projectId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks up an RFI by ClientId; returns null on cancellation or when the repository finds
        /// none.
        /// </summary>
        public async Task<Rfi> GetRfiByClientId(Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var rfi = await RfiRepository.ReadByClientId(clientId, linkedCts.Token).ConfigureAwait(false);
                    return rfi;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        #endregion Methods
    }
}
