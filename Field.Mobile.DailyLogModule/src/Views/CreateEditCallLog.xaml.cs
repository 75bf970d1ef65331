/*
 * Code-behind for a call log edit page: it hides the navigation bar, keeps only digits in the
 * hours and minutes entries, and on taps runs the bound view model's time picker command or
 * focuses a control. The view model comes from BindingContext and may be absent.
 */
using System;
using System.Linq;
using Field.Mobile.DailyLogModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditCallLog : ContentPage
    {
        /// <summary>
        /// Null when BindingContext holds another type, hence the null-conditional call in
        /// TimePicker_OnTapped.
        /// </summary>
        private CreateEditCallLogViewModel ViewModel => BindingContext as CreateEditCallLogViewModel;

        public CreateEditCallLog()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            } 
        }

        public void OnHoursTextChanged(object sender, TextChangedEventArgs e)
        {
            string text = this.HoursEntry.Text;

            // A lone "0" clears the field, while "10" stays. Setting Text raises TextChanged
            // again, and that pass finds only digits, so it stops.
            if (text == "0")
            {
                this.HoursEntry.Text = string.Empty;
            }
            else if (e.NewTextValue != null && e.NewTextValue.Any(x => !char.IsDigit(x)))
            {
                // For example, "1a2" becomes "12".
                this.HoursEntry.Text = new string(e.NewTextValue.Where(x => char.IsDigit(x)).ToArray());
            }
        }

        public void OnMinutesTextChanged(object sender, TextChangedEventArgs e)
        {
            string text = this.MinutesEntry.Text;

            if (text == "0")
            {
                this.MinutesEntry.Text = string.Empty;
            }
            else if (e.NewTextValue != null && e.NewTextValue.Any(x => !char.IsDigit(x)))
            {
                this.MinutesEntry.Text = new string(e.NewTextValue.Where(x => char.IsDigit(x)).ToArray());
            }
        }

        void TimePicker_OnTapped(object sender, EventArgs e)
        {
            ViewModel?.OpenTimePickerCommand.Execute(null);

            // Focus is queued rather than called directly, so it runs after the current tap
            // handling returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.NullableTimePicker.Focus();
            });
        }

        void NameEntry_OnTapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.NameEntry.Focus();
            });
        }
    }
}
