/*
 * Sort key for pull queries: due, number, created or modified; None is zero.
 */
namespace Field.Models.PullQueryParams
{
    public enum SortOption
    {
        None = 0,
        Due = 1,
        Number = 2,
        Created = 3,
        Modified = 4,
    }
}
