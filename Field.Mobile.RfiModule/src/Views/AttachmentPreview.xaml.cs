/*
 * Shows a page without a navigation bar, and sends the hardware back button to its view model's
 * close command instead of popping the page.
 */
using Field.Strings;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AttachmentPreview : ContentPage
	{
        public AttachmentPreview()
		{
			InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
        }


        protected override bool OnBackButtonPressed()
        {
            // Close this view.
            var viewModel = BindingContext as ViewModels.AttachmentPreviewViewModel;

            // If the binding context is not an AttachmentPreviewViewModel, nothing runs, but the
            // back press is still consumed.
            viewModel?.CloseCommand.Execute(null);

            // Do not jump to previous page.
            return true;
        }
    }
}
