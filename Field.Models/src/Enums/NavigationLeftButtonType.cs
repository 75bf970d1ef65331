/*
 * Left navigation button kind; implicit values run 0 to 4, None first.
 */
namespace Field.Models.Enums
{
    public enum NavigationLeftButtonType
    {
        None,
        Menu,
        Close,
        Back,
        Cancel
    }
}
