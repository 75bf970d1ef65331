/*
 * String constants naming the module's views; most equal their own field name through nameof, but
 * FolderCreation is "CreateEditFolder" and FilePreview is "FileWebPreview".
 */
namespace Field.Mobile.DocControlModule.Services
{
    public struct DocControlViews
    {
        public const string DocumentExplorer = nameof(DocumentExplorer);
        public const string FolderCreation = "CreateEditFolder";
        public const string DocDetail = nameof(DocDetail);
        public const string DocSplitView = nameof(DocSplitView);
        public const string UnsupportedDocument = nameof(UnsupportedDocument);
        public const string FilePreview = "FileWebPreview";
        public const string PdfPreview = nameof(PdfPreview);
        public const string OfficePdfPreview = nameof(OfficePdfPreview);
        public const string EmptyPage = nameof(EmptyPage);
    }
}
