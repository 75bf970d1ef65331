/*
 * A Xamarin.Forms page with its own header instead of the navigation bar, which sets up the media
 * plugin when shown and sends hardware back presses and taps to view model commands.
 */
using System;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreateEdit : ContentPage
	{
		public CreateEdit ()
		{
			InitializeComponent ();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await CrossMedia.Current.Initialize();
        }

        /// <summary>
        /// Returning true swallows the back press, so closing is left to CloseCommand; if the
        /// binding context isn't that view model, nothing happens.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as ViewModels.CreateEditViewModel;
            viewModel?.CloseCommand.Execute(null);
            return true;
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var viewModel = BindingContext as ViewModels.CreateEditViewModel;
            viewModel?.OpenDatePickerCommand.Execute(null);

            // Queued, so focus is set after this handler and the command have run.
            Device.BeginInvokeOnMainThread(() =>
            {
                NullableDatePicker.Focus();
            });
        }
    }
}
