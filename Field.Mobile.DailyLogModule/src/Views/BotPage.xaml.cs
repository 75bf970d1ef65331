/*
 * Builds a XAML-compiled page, then hides the bar and back button a hosting NavigationPage would
 * show.
 */
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BotPage : ContentPage
    {
        public BotPage()
        {
            InitializeComponent();
            // These attached properties only matter when the page is pushed onto a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
	}
}
