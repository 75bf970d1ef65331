/*
 * Kinds of record a comment can attach to; None is zero.
 */
namespace Field.DTOs
{
    public enum CommentEntityType
    {
        None,
        Submittal,
        Rfi,
        Issue
    }
}
