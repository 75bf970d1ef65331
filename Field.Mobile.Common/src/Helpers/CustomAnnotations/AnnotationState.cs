/*
 * Change states for an annotation; None is zero and so the default.
 */
namespace Field.Mobile.Common.Helpers.CustomAnnotations
{
    public enum AnnotationState
    {
        None = 0,
        Unchanged = 1,
        New = 2,
        Updated = 3,
        Removed = 4,
        Unlinked = 5,
    }
}
