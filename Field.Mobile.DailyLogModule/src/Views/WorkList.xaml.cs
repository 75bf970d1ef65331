/*
 * Code-behind for a page that hides its navigation bar, clears the list selection whenever it
 * appears, and sends the hardware back button to the view model's back command.
 */
using Field.Mobile.DailyLogModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkList : ContentPage
    {
        public WorkList()
        {
            InitializeComponent();
            InitializeTemplates();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Clearing the selection lets the same row be picked again after returning.
            DailyLogWorkList.SelectedItem = null;
        }

        protected override bool OnBackButtonPressed()
        {
            (this.BindingContext as WorkListViewModel).BackCommand.Execute(null);

            // Returning true marks the press as handled, so the default page pop does not run.
            return true;
        }
    }
}
