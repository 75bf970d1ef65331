/*
 * Holds form navigation keys. Each value equals its member name.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct FormsNavParams
    {
        public const string SelectedMultiSelect = nameof(SelectedMultiSelect);

        public const string PDFAttachmentFillableFields = nameof(PDFAttachmentFillableFields);
    }
}
