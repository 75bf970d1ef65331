/*
 * Page code-behind that hides the navigation bar and, on the desktop idiom, also hides the back
 * button.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.DailyLogModule.ViewModels;

namespace Field.Mobile.DailyLogModule.Views
{
	public partial class DetailPage : ContentPage
	{
        /// <summary>
        /// Null when the binding context is unset or of another type.
        /// </summary>
        DetailPageViewModel ViewModel => BindingContext as DetailPageViewModel;

		public DetailPage ()
		{
			InitializeComponent ();

			NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }
    }
}
