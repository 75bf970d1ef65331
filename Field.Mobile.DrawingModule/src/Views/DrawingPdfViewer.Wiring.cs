using Field.Mobile.Common.Views.Controls;
using Field.Mobile.Common.Views.Controls.Popups;
using Xamarin.Forms;

namespace Field.Mobile.DrawingModule.Views
{
    /// <summary>
    /// What the code-built page (DrawingPdfViewer.xaml.cs) leaves to its generated part: the
    /// elements it names and the constructor.
    /// </summary>
    public partial class DrawingPdfViewer : ContentPage
    {
        private Page Page;
        private PdfAnnotationViewer DrawingPdfAnnotationViewerControl;
        private SlideupPanel slideup;

        public DrawingPdfViewer()
        {
            InitializeComponent();
            // The page draws its own DrawingTeamNavigationBar, so the platform bar is hidden.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
