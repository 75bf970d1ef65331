using System;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DailyLogNotificationSettings : ContentPage
	{
		public DailyLogNotificationSettings ()
		{
			InitializeComponent ();

			// The XAML supplies its own TeamNavigationBar with back and save buttons, so the
			// platform bar is hidden to avoid showing two.
			NavigationPage.SetHasNavigationBar(this, false);
		}

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The cast yields null before the view model is wired, so the command is skipped;
            // focus still runs.
            var context = (BindingContext as DailyLogNotificationSettingsViewModel);
            context?.OpenDatePickerCommand.Execute(null);

            // you have to do this on the main thread so the picker has a chance to open
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                //focus on the picker when its open so the user can dismiss it
                NullableDatePicker.Focus();
            });
        }
    }
}
