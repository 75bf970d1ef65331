/*
 * Filter page for the form list whose back handling is routed to its view model.
 */
using Field.Mobile.FormModule.ViewModels;
using Xamarin.Forms;

namespace Field.Mobile.FormModule.Views
{
    public partial class FormFilters : ContentPage
    {
        public FormFilters()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Back goes through CloseCommand, which asks about unapplied changes.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (BindingContext is FormFilterViewModel vm)
            {
                vm.CloseCommand.Execute(null);
            }
            // Returning true stops the system from popping the page, so only the command closes
            // it.
            return true;
        }
    }
}
