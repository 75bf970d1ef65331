/*
 * Code-behind for a Xamarin.Forms page that hides the navigation bar and back button, and forwards
 * editor text and combo box selection changes to its ProfileEditViewModel.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileEditView : ContentPage
    {
        public ProfileEditView()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        private void Editor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // If BindingContext is unset or another type, the cast yields null and the handler
            // does nothing.
            var viewModel = BindingContext as ProfileEditViewModel;

            viewModel?.SetSaveVisibility();
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var viewModel = BindingContext as ProfileEditViewModel;

            // Runs on each selection change.
            viewModel?.SetExamplePhoneNumber();
        }
    }
}
