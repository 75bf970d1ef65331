/*
 * Code-behind for an equipment list page that hides the navigation bar, clears the list's
 * selection each time it appears, and sends hardware back presses to the view model's BackCommand.
 */
using Prism.Mvvm;
using Prism.Unity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentList : ContentPage
    {
        public EquipmentList()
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
            // Clearing the selection means no row shows as selected when the page is shown again.
            DailyLogEquipmentList.SelectedItem = null;
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ViewModels.EquipmentListViewModel).BackCommand.Execute(null);
            // Returning true marks the press as handled, so the default page pop does not run.
            return true;
        }
    }
}
