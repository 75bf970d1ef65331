/*
 * Builds a Xamarin.Forms page from its XAML, hides its navigation bar, and also hides the back
 * button on desktop.
 */
using Field.Mobile.Common.Views;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class CreateEditActivity : ContentPage
    {
        public CreateEditActivity()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The back button is hidden only on desktop; phones and tablets keep it.
            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }
    }
}
