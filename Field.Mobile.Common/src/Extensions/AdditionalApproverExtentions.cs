/*
 * Maps an approver onto the shared AdditionalAssignment shape, copying Decision into HasDecided
 * and Organization into OrgName, so approvers can be handled like other assignees.
 */
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.Extensions
{
    public static class AdditionalApproverExtentions

    {

        public static AdditionalAssignment AdditionalApproverToAssignment(this Field.Models.AdditionalApprover reviewer)
        {
            return new AdditionalAssignment()
            {
                AssignmentId = reviewer.AssignmentId,
                Name = reviewer.Name,
                AssignmentType = reviewer.AssignmentType,
                HasDecided = reviewer.Decision,
                OrgName = reviewer.Organization
            };
        }
    }
}
