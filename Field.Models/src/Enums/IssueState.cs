/*
 * Issue lifecycle states; Draft is zero, so a default value reads Draft.
 */
namespace Field.Models.Enums
{
    public enum IssueState
    {
        Draft = 0,
        Opened = 1,
        Forwarded = 2,
        Assigned = 3,
        Responded = 4,
        Completed = 5,
        Closed = 6,
    }
}
