/*
 * Participant role a workflow update targets; CC is zero, the default.
 */
namespace Field.Models.Enums
{
    public enum WorkflowActionUpdateParticipandType
    {
        CC = 0,

        Reviewer = 1,

        Approver = 2
    }
}
