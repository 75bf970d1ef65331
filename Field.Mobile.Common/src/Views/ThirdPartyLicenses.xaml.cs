/*
 * Shows the license page without a navigation bar and opens pages its web view navigates to in the
 * system launcher instead of inside the view.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views
{
    public partial class ThirdPartyLicenses : ContentPage
    {
        public ThirdPartyLicenses()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Device.BeginInvokeOnMainThread(() =>
            {
                ThidPartyView.Navigating += async (s, e) =>
                {
                    // On iOS, URLs not starting with "http" load inside the view; on other
                    // platforms every navigation is cancelled and passed to the launcher.
                    if (Device.RuntimePlatform == Device.iOS && !e.Url.StartsWith("http"))
                        return;

                    var uri = new Uri(e.Url);
                    e.Cancel = true;
                    await Launcher.TryOpenAsync(uri);
                };
            });
        }
    }
}
