/*
 * Declares the submittal data operations. These cover reading an expanded submittal, sorted and
 * filtered lists, and revisions. They also cover its comments, attachments, participants,
 * additional approvers and reviewers, and activity logs. The rest updates, deletes, saves and
 * merges submittals and reports pending sync. Records are identified in three ways: a
 * ProjectItemIdentifier, a long server id, or a Guid client id. Callers must pass the form each
 * method declares.
 */
using Field.DTOs;
using Field.Models;
using Field.Models.PullQueryParams;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.SubmittalModule.Services.Interfaces
{
    public interface ISubmittalService
    {
        Task<Submittal> GetExpandedSubmittalAsync(ProjectItemIdentifier submittalIdentifier, CancellationToken cancellationToken = default);

        /// <summary>
        /// The list is ordered by sortOption and reversed when isDescendingSort is true. The filter
        /// and paging parameters default to null.
        /// </summary>
        Task<PagedEntitiesAndEntireQueryCount<Submittal>> GetSubmittalsAsync(
                        int projectId,
                        SortOption sortOption,
                        bool isDescendingSort,
                        CancellationToken ct,
                        PaginatedPullQueryParams<SubmittalListFilter> submittalPaginatedPullQueryParams = null);

        /// <summary>
        /// Membership is matched on the client Guid, not the server id.
        /// </summary>
        Task<bool> IsSubmittalInFilteredList(int projectId, CancellationToken ct, PaginatedPullQueryParams<SubmittalListFilter> submitalPaginatedPullQueryParams, System.Guid ClientId);

        /// <summary>
        /// includeCurrentSubmittal defaults to true, so the submittal itself is among its revisions
        /// unless excluded.
        /// </summary>
        Task<List<Submittal>> GetSubmittalRevisionsAsync(ProjectItemIdentifier submittalIdentifier, bool includeCurrentSubmittal = true, CancellationToken cancellationToken = default);

        Task<List<Submittal>> GetFilteredSubmittalsAsync(int projectId, CancellationToken ct, PaginatedPullQueryParams<SubmittalListFilter> pullQueryParams = null);

        Task<List<Comment>> GetSubmittalComments(long id, CancellationToken cancellationToken);

        /// <summary>
        /// These two methods are synchronous and work only from the submittal passed in, with no
        /// lookup.
        /// </summary>
        Assignment GetBallInCourtAssignment(Submittal submittal);
       
        BallInCourtState GetBallInCourtState(Submittal submittal);

        Task<List<Attachment>> GetSubmittalAttachments(ProjectItemIdentifier submittalIdentifier, CancellationToken cancellationToken);

        /// <summary>
        /// Each participant group comes in two forms: its own record type here, and as Assignment
        /// lists in the paired methods below.
        /// </summary>
        Task<List<AdditionalReviewer>> GetAdditionalReviewers(ProjectItemIdentifier submittalIdentifier, CancellationToken ct);

        Task<List<Assignment>> GetAdditionalReviewerAssignments(ProjectItemIdentifier submittalIdentifier,
            CancellationToken ct = default);

        Task<List<AdditionalApprover>> GetAdditionalApprovers(ProjectItemIdentifier submittalIdentifier, CancellationToken ct);
      
        Task<List<Assignment>> GetAdditionalApproverAssignments(ProjectItemIdentifier submittalIdentifier,
            CancellationToken ct = default); 
        
        Task<List<string>> GetParticipantDisplayNameStrings(ProjectItemIdentifier submittalIdentifier,
            CancellationToken ct);
        
        Task<List<Assignment>> GetParticipantAssignments(ProjectItemIdentifier submittalIdentifier,
            CancellationToken ct = default);

        Task<List<ActivityLog>> GetSubmittalHighlightActivityLogs(long id, CancellationToken ct);

        Task<List<ActivityLog>> GetSubmittalActivityLogs(long submittalId, CancellationToken ct);
                
        /// <summary>
        /// Delete takes an identifier, while MarkSubmittalForDeletion below takes the submittal
        /// object itself.
        /// </summary>
        Task UpdateSubmittal(Submittal submittal, CancellationToken token = default);
                
        Task DeleteSubmittal(ProjectItemIdentifier submittalId, CancellationToken token = default);

        /// <summary>
        /// Both pending-sync checks take the long server id.
        /// </summary>
        Task<bool> SubmittalPendingSync(long id, CancellationToken token = default);

        Task<bool> HasAttachmentsPendingSync(long submittalId, CancellationToken token = default);
                
        Task<SubmittalProjectSettings> GetSubmittalProjectSettings(int projectId, CancellationToken token = default);
               
        /// <summary>
        /// Takes the submittals lacking a package id and returns a list, which callers use in place
        /// of the input.
        /// </summary>
        Task<List<Submittal>> AttemptToResolveMissingPackageIds(List<Submittal> submittalsMissingPackageIds, CancellationToken token = default);
                
        Task<Comment> AddComment(Submittal submittal, RichText commentRichText, CancellationToken token = default);

        /// <summary>
        /// Merges a server DTO into local data, unlike the other methods, which take models.
        /// </summary>
        Task MergeSubmittalData(ExpandedSubmittalDto dto, CancellationToken token);

        Task MarkSubmittalForDeletion(Submittal submittal, CancellationToken token = default);
        
        /// <summary>
        /// Saves the submittal together with its three assignment lists in one call.
        /// allowAutoNavigate defaults to false.
        /// </summary>
        Task SaveSubmittalAsync(Submittal submittal, 
                                List<Assignment> submittalParticipants,
                                List<Assignment> additionalApprovers,
                                List<Assignment> additionalReviewers,
                                bool allowAutoNavigate = false,
                                CancellationToken token = default);

    }
}
