/*
 * Page that hides its navigation bar and sends the hardware back button to its view model's close
 * command.
 */
using Field.Mobile.RfiModule.ViewModels;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule.Views
{
    public partial class AttachmentPdfPreview : ContentPage
    {
        public AttachmentPdfPreview()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as AttachmentPdfPreviewViewModel)?.CloseCommand.Execute(null);
            // True suppresses the default pop, even when no matching view model is bound.
            return true;
        }
    }
}
