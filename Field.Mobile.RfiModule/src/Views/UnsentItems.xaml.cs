/*
 * Lists unsent items with the navigation bar hidden, sends the hardware back button to the view
 * model's close command, and asks for confirmation before handing a row's item to the view model's
 * delete command.
 */
using Field.Mobile.RfiModule.ViewModels;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule.Views
{
    public partial class UnsentItems : ContentPage
    {
        public UnsentItems()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            // Clears the earlier pick so no row shows as selected when the page appears again.
            RfiErrorList.SelectedItem = null;
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = BindingContext as UnsentItemsViewModel;
            vm?.CloseCommand.Execute(null);
            // Returning true marks the back press as handled, so the default page pop is skipped.
            return true;
        }

        async void ContextAction_DeleteButtonClicked(object sender, System.EventArgs e)
        {
            var unsentRfi = sender as MenuItem;
            // The alert text joins the localized delete word with the menu item's
            // CommandParameter.
            var accept = await DisplayAlert(FieldLocalization.DisplayAlert_Delete, FieldLocalization.Delete + " " + unsentRfi?.CommandParameter, FieldLocalization.Ok_AllCaps, FieldLocalization.Cancel);

            if (!accept)
            {
                return;
            }

            var vm = BindingContext as UnsentItemsViewModel;
            // The menu item's BindingContext is the row's item.
            vm?.DeleteCommand.Execute(unsentRfi?.BindingContext);
        }
    }
}
