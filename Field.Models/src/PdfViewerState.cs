/*
 * PDF viewer mode: read-only, editing or measuring; zero is Readonly.
 */
namespace Field.Models
{
    public enum PdfViewerState
    {
        Readonly = 0,
        EditMode = 1,
        MeasureMode = 2
    }
}
