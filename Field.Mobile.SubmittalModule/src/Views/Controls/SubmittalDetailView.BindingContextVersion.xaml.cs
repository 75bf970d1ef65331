/*
 * Watches the inner container's binding context and, when it becomes a
 * SubmittalDetailsBindingContext, handles it on the main thread: it shows a loading indicator,
 * stores the context and awaits its initialization. The stored context is shared state, which the
 * back-button handler reads to ask that context's navigation to go back.
 */
using System;
using Acr.UserDialogs;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels.BindingContext;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalDetailView : ContentView
    {
        public SubmittalDetailView()
        {
            this.InitializeComponent();

            // The subscription is on the container, not on this view, so only a context assigned
            // to the container triggers the handling.
            container.BindingContextChanged += OnBindingContextChanged;

            NavBar.BackClicked += async (s, e) =>
            {
                // The field is read when the button is pressed, not when the handler is attached,
                // so a later context replaces the earlier one.
                var current = _bindingContext;
                if (current != null && await current.Navigation?.TryGoBackAsync())
                {
                    //nothing to do here
                }
            };
        }

        private SubmittalDetailsBindingContext _bindingContext;

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            // Any other context type, or null, is ignored and leaves the stored context unchanged.
            if (container.BindingContext is SubmittalDetailsBindingContext bindingContext)
            {
                // The loading dialog is UI work, so a change raised on a background thread is
                // handed to the main thread.
                if (!MainThread.IsMainThread)
                {
                    MainThread.BeginInvokeOnMainThread(() => HandleBindingContext(bindingContext));
                }
                else
                {
                    HandleBindingContext(bindingContext);
                }
            }
        }

        private async void HandleBindingContext(SubmittalDetailsBindingContext bindingContext)
        {
            UserDialogs.Instance.ShowLoading(Field.Strings.Resources.Mob_Loading_Title);

            // The single NavBar handler attached in the constructor always uses the newest
            // binding context.
            _bindingContext = bindingContext;

            // The loading indicator is hidden once this await finishes, whether or not it succeeds.
            try
            {
                await bindingContext.InitializeAsync();
            }
            catch (Exception ex)
            {
                // A failed initialization is only written to debug output; the context stays
                // stored, so back navigation still uses it.
                System.Diagnostics.Debug.WriteLine(ex);
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }
    }
}
