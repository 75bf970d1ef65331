/*
 * Code-behind for a page that creates a daily log. It hides the navigation bar, and the back
 * button on desktop. Tapping the log date runs the view model's date-picker command, then focuses
 * the date picker.
 */
using Field.Mobile.DailyLogModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateDailyLogPage : ContentPage
    {

        public CreateDailyLogPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        private void LogDate_OnTapped(object sender, EventArgs e)
        {
            var vm = BindingContext as CreateDailyLogPageViewModel;
            // If the binding context is not this view model, the command is skipped but the focus
            // call below still runs.
            vm?.OpenDatePickerCommand.Execute(null);

            // Focus is posted to the main thread rather than called inline.
            Device.BeginInvokeOnMainThread(() =>
            {
                NullableDatePicker.Focus();
            });
        }
    }
}
