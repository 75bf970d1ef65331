/*
 * Submittal lifecycle states; None is 8, last, so the zero default is Draft.
 */
namespace Field.Models
{
    public enum SubmittalState
    {
        Draft = 0,
        Issued = 1,
        Submitted = 2,
        InReview = 3,
        Rejected = 4,
        Approved = 5,
        Closed = 6,
        Reissued = 7,
        None = 8,
    }
}
