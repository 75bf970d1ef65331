/*
 * Page hides its navigation bar and sends the back button to the view model's close command.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views
{
    public partial class AboutPage : ContentPage
	{
		public AboutPage ()
		{
			InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = BindingContext as ViewModels.AboutPageViewModel;
            vm?.CloseCommand.Execute(null);

            // Returning true blocks default back navigation, even when no view model is bound.
            return true;
        }
    }
}
