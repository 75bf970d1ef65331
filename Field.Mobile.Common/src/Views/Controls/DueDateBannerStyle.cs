/*
 * Whether a due date banner keeps or hides its date once overdue.
 */
namespace Field.Mobile.Common.Views.Controls
{
    public enum DueDateBannerStyle
    {
        ShowDateWhenOverDue = 0,
        HideDateWhenOverDue = 1,
    }
}
