/*
 * Sort order; Ascending is zero and thus the default.
 */
namespace Field.Models.Enums
{
    public enum SortDirection
    {
        Ascending = 0,
        Descending = 1,
    }
}
