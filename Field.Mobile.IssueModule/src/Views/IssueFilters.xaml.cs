/*
 * Shows the issue filters page without a navigation bar or back button, and sends the hardware
 * back button to the view model's close command.
 */
using Field.Mobile.IssueModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views
{
    public partial class IssueFilters : ContentPage
    {
        public IssueFilters()
        {
            InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            if (BindingContext is IssueFiltersViewModel vm)
            {
                vm.CloseCommand.Execute(null);
            }
            // Returning true cancels the default back navigation, even when no view model is
            // bound.
            return true;
        }
    }
}
