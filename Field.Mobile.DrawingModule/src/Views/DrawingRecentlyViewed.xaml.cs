using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingRecentlyViewed : ContentPage
    {
        public DrawingRecentlyViewed()
        {
            InitializeComponent();
            // The page draws its own TeamNavigationBar, so the platform bar is hidden.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
