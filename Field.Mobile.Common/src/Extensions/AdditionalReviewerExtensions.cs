/*
 * Maps a reviewer onto AdditionalAssignment, copying Decision into HasDecided and Organization
 * into OrgName, the same mapping the approver conversion uses.
 */
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.Extensions
{
    public static class AdditionalReviewerExtensions
    {
        public static AdditionalAssignment AdditionalReviewerToAssignment(this Field.Models.AdditionalReviewer reviewer)
        {
            return new AdditionalAssignment()
            {
                AssignmentId = reviewer.AssignmentId,
                AssignmentType = reviewer.AssignmentType,
                Name = reviewer.Name,
                HasDecided = reviewer.Decision,
                OrgName = reviewer.Organization
            };
        }
    }
}
