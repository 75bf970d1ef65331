/*
 * Page code-behind that hides the navigation bar, sends hardware back to the bound view model's
 * BackCommand, brackets its time on screen with orientation messages on phones, and caps the
 * search text at 50 characters.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoTagList : TelemetryMenuContainerPage
    {
        public PhotoTagList()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoTagListViewModel)?.BackCommand.Execute(null);
            // Returning true stops the default page pop, so with any other binding context back
            // does nothing.
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if(Device.Idiom == TargetIdiom.Phone)
            {
                // Paired with the unlock message sent when the page disappears.
                MessagingCenter.Send(this, "lockPortraitOrientation");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (Device.Idiom == TargetIdiom.Phone)
            {
                MessagingCenter.Send(this, "unlockOrientation");
            }
        }
        private void TagSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            var maxLength = 50;
            var entry = sender as SearchBar;
            var val = entry?.Text;
            if (val != null && val.Length > maxLength)
            {
                // Drops only the last character, so typing a 51st character leaves 50.
                val = val.Remove(val.Length - 1);
                Device.BeginInvokeOnMainThread(() => entry.Text = val);
            }
        }

    }
}
