/*
 * Identifies which slide-up is in play, with None meaning no slide-up.
 */
namespace Field.Mobile.DrawingModule.Enums
{
    public enum SlideupType
    {
        None,
        RfiSlideup,
        IssueSlideup,
        SubmittalSlideup,
        ToolSlideup,
        NewLinkSlideup,
        CancelConfirm
    }
}
