/*
 * Exposes a PDF viewer's file path and toolbar visibility as settable properties.
 */
namespace Field.Mobile.Common.Views.Controls
{
    public interface IPdfViewer
    {
        string FilePath { get; set; }
        bool ToolbarVisibility { get; set; }
    }
}
