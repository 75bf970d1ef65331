/*
 * Defines submittal permissions as a bit set. Each member occupies its own bit, so one integer can
 * carry any combination, and a permission is tested by masking with the member's value.
 */
using System;

namespace Field.Mobile.SubmittalModule.Enums
{
    [Flags]
    public enum SubmittalActionAuthorization
    {
        /// <summary>
        /// None is zero, so test it by equality: HasFlag(None) returns true for every value.
        /// </summary>
        None = 0,
        CanDraft = 1 << 0,
        CanIssue = 1 << 1,
        CanSubmit = 1 << 2,
        CanSendForReview = 1 << 3,
        CanApprove = 1 << 4,
        CanClose = 1 << 5,
        CanReject = 1 << 6,
        CanRejectAndCreateRevision = 1 << 7,
        CanCreateRevision = 1 << 8,
        CanEdit = 1 << 9,
        CanUploadAttachment = 1 << 10,
        CanDeleteAttachment = 1 << 11,
        CanComment = 1 << 12,
        CanDelete = 1 << 13,
        CanRelease = 1 << 14,
        CanAddParticipant = 1 << 15,
        CanDeleteParticipant = 1 << 16,
        CanModifyAdditionalApprovers = 1 << 17,
        IsAdditionalApprover = 1 << 18,
        CanCreateRelatedRecord = 1 << 19,
        CanReOpen = 1 << 20,
        CanRespond = 1 << 21,
        CanChangeState = 1 << 22,
        CanForward = 1 << 23,
        CanModifyAdditionalReviewers = 1 << 24,
        /// <summary>
        /// The highest bit used is 1 &lt;&lt; 25, so all flags fit in the default int underlying
        /// type.
        /// </summary>
        IsAdditionalReviewer = 1 << 25,
    }
}
