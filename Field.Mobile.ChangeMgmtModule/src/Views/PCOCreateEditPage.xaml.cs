/*
 * Code-behind for a page without a navigation bar: tapping the origination date runs the bound
 * view model's date-picker command, then focuses the date picker.
 */
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOCreateEditPage : ContentPage
    {
        public PCOCreateEditPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void TapGestureRecognizer_OriginationDate_OnTapped(object sender, System.EventArgs e)
        {
            var viewModel = this.BindingContext as PCOCreateEditViewModel;
            // Without this view model, the command is skipped but the picker still gets focus.
            if (viewModel != null)
            {
                viewModel.OpenDatePickerCommand.Execute(null);
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                NullableDatePicker.Focus();
            });
        }
    }
}
