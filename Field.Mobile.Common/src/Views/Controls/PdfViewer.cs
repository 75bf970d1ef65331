using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// Shows the PDF at FilePath; the platform renderer draws the document, and
    /// ToolbarVisibility says whether the viewer's own toolbar shows.
    /// </summary>
    public class PdfViewer : View, IPdfViewer
    {
        public static readonly BindableProperty FilePathProperty = BindableProperty.Create(
            nameof(FilePath),
            typeof(string),
            typeof(PdfViewer),
            propertyChanged: (bindable, oldValue, newValue) => ((PdfViewer)bindable).IsPdfDisplaying = System.IO.File.Exists(newValue as string));

        public string FilePath
        {
            get => (string)GetValue(FilePathProperty);
            set => SetValue(FilePathProperty, value);
        }

        /// <summary>
        /// Whether a document is open: the file at FilePath is there to show.
        /// </summary>
        public static readonly BindableProperty IsPdfDisplayingProperty = BindableProperty.Create(
            nameof(IsPdfDisplaying),
            typeof(bool),
            typeof(PdfViewer),
            false,
            BindingMode.OneWayToSource);

        public bool IsPdfDisplaying
        {
            get => (bool)GetValue(IsPdfDisplayingProperty);
            set => SetValue(IsPdfDisplayingProperty, value);
        }

        public static readonly BindableProperty ToolbarVisibilityProperty = BindableProperty.Create(
            nameof(ToolbarVisibility),
            typeof(bool),
            typeof(PdfViewer),
            true);

        public bool ToolbarVisibility
        {
            get => (bool)GetValue(ToolbarVisibilityProperty);
            set => SetValue(ToolbarVisibilityProperty, value);
        }
    }
}
