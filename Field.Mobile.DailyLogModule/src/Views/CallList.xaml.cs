/*
 * Code-behind that hides the navigation bar, clears the list selection whenever the page appears,
 * and hands the hardware back button to the view model's BackCommand.
 */
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;

namespace Field.Mobile.DailyLogModule.Views
{
    /// <summary>
    /// Shows the list of calls logged for the daily log
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallList : ContentPage
    {
        public CallList()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Keeps no row highlighted when the page is shown again.
            DailyLogCallList.SelectedItem = null;
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as CallListViewModel).BackCommand.Execute(null);
            // True marks the press handled, so the page isn't popped by default.
            return true;
        }
    }
}
