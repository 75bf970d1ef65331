// Stands in for the Syncfusion.SfBadgeView.XForms package, which is not served here.
namespace Syncfusion.XForms.BadgeView
{
    // The callers import this namespace and use nothing from it; this keeps it declared.
    internal static class NamespaceMarker
    {
    }
}
