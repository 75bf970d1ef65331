using Prism.Navigation;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditIssue : ContentPage
    {
         public CreateEditIssue()
        {
            InitializeComponent();
            // Both the bar and its back button are hidden, so back navigation comes only through
            // OnBackButtonPressed.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the page stays open and leaving is
        /// decided by the view model's BackCommand; if BindingContext is not that view model,
        /// nothing happens.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            var viewModel = BindingContext as ViewModels.CreateEditIssueViewModel;
            viewModel?.BackCommand.Execute(null);
            return true; //this needs to return true so the view doesn't close when onbackbuttonpressed is pressed.
        }

        void OnDatePickerTapped(object sender, EventArgs e)
        {
            var viewModel = BindingContext as ViewModels.CreateEditIssueViewModel;
            viewModel?.OpenDatePickerCommand.Execute(null);
            // Focus is queued on the main thread so it runs after the command has executed.
            Device.BeginInvokeOnMainThread(() =>
            {
                 NullableDatePicker.Focus();// this opens the date picker. Used NullableDatePicker instead of sender, so that the picker doesn't open on load.
            });
        }
    }
}
