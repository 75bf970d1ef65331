/*
 * Workflow transitions a user can request on an issue.
 */
namespace Field.Mobile.IssueModule.Enums
{
    public enum IssueStateChangeAction
    {
        None,
        Forward,
        Assign,
        Respond,
        Complete,
        CompleteAndClose,
        Close
    }
}
