/*
 * Shows a page with no navigation bar whose web view loads file: pages itself and sends any other
 * address to the system launcher.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectBulletin : ContentPage
    {
        public ProjectBulletin()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (!e.Url.StartsWith("file:"))
            {
                // This is set before the await because the handler hands control back to the web
                // view at the first await, so setting Cancel later would come too late.
                e.Cancel = true;
                await Launcher.TryOpenAsync(new System.Uri(e.Url));
            }
        }
    }
}
