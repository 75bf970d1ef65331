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

            container.BindingContextChanged += OnBindingContextChanged;
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            if (container.BindingContext is SubmittalDetailsBindingContext bindingContext)
            {
                // The loading dialog and the NavBar event hookup touch UI, so the work is
                // marshalled to the main thread when the change is raised elsewhere.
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

            // A new handler is added each time a matching binding context arrives, and none is
            // ever removed, so handlers from earlier contexts stay attached alongside the newest
            // one.
            NavBar.BackClicked += async (s, e) =>
            {
                if (await bindingContext.Navigation?.TryGoBackAsync())
                {
                    //nothing to do here
                }
            };

            // The loading indicator is hidden only after this await completes; an exception here
            // skips HideLoading.
            await bindingContext.InitializeAsync();

            UserDialogs.Instance.HideLoading();
        }
    }
}
