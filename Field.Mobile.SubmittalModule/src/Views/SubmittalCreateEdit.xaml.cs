/*
 * Code-behind for a submittal form page. It hides the navigation bar, prepares the media plugin
 * each time the page appears, and sends the hardware back button and date-field taps to the bound
 * SubmittalCreateEditViewModel. Each date tap first tells the view model which picker is opening,
 * then focuses the matching picker control. The lead-days entry is filtered before the view model
 * hears of the change. If the binding context is some other type, the handlers still do their
 * view-side steps but run no commands.
 */
using System;
using System.Linq;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.SubmittalModule.ViewModels;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace Field.Mobile.SubmittalModule.Views
{
    /// <summary>
    /// Form for submittals
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalCreateEdit : ContentPage
    {
        public SubmittalCreateEdit()
        {
            InitializeComponent();

            // With the bar and back button hidden, the page has to offer its own way out, which
            // goes through CloseCommand.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, not only the first.
            await CrossMedia.Current.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.CloseCommand.Execute(null);
            }

            // Returning true marks the press as handled, so the platform does not pop the page;
            // closing is left to CloseCommand.
            return true;
        }

        private void TapGestureRecognizer_Tapped_DueOnSiteBy(object sender, EventArgs e)
        {
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.OpenDatePicker.Execute(SubmittalFormDatePickers.DueOnSiteBy);
            }

            // Focus is queued on the main thread, so it runs after the command and this handler
            // have finished.
            Device.BeginInvokeOnMainThread(() =>
            {
                DueOnSiteByPicker.Focus();
            });
        }

        private void TapGestureRecognizer_Tapped_DueToSubmitter(object sender, EventArgs e)
        {
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.OpenDatePicker.Execute(SubmittalFormDatePickers.DueToSubmitter);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                DueToSubmitterPicker.Focus();
            });
        }

        private void TapGestureRecognizer_Tapped_DueFromSubmitter(object sender, EventArgs e)
        {
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.OpenDatePicker.Execute(SubmittalFormDatePickers.DueFromSubmitter);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                DueFromSubmitterPicker.Focus();
            });
        }

        private void TapGestureRecognizer_Tapped_DueToApprover(object sender, EventArgs e)
        {
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.OpenDatePicker.Execute(SubmittalFormDatePickers.DueToApprover);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                DueToApproverPicker.Focus();
            });
        }

        private void TapGestureRecognizer_Tapped_DueFromApprover(object sender, EventArgs e)
        {
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.OpenDatePicker.Execute(SubmittalFormDatePickers.DueFromApprover);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                DueFromApproverPicker.Focus();
            });
        }

        public void OnLeadDaysTextChanged(object sender, TextChangedEventArgs e) 
        {
            // Reads the control's Text rather than e.NewTextValue. Setting Text below raises
            // TextChanged again, so the handler runs a second time with the cleaned value.
            string entryText = LeadDaysEntry.Text;
            //Resets the previous entry if it is exactly '0'
            if (entryText == "0") 
            {
                // Only a lone zero is cleared; for example, "05" is all digits and stays as it is.
                LeadDaysEntry.Text = string.Empty;
            }
            //Checks if text contains anything other than digits 0-9
            //If it does, removes anything that isn't a digit
            else if (e.NewTextValue != null && e.NewTextValue.Any(x => !char.IsDigit(x)))
            {
                // For example, "1a2" becomes "12", and a minus sign or decimal point is dropped
                // the same way.
                LeadDaysEntry.Text = new string(e.NewTextValue.Where(x => char.IsDigit(x)).ToArray());
            }

            // This also runs on the re-entrant call caused by the assignments above, so one
            // keystroke can execute the command twice.
            if (BindingContext is SubmittalCreateEditViewModel viewModel)
            {
                viewModel.OnLeadDaysChangedCommand.Execute(null);
            }
        }
    }
}
