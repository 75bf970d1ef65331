/*
 * Sets up a page whose layout comes from compiled XAML, hiding its navigation bar and, on desktop
 * devices, its back button as well.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditNote : ContentPage
    {
        public CreateEditNote()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);								
            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }
    }
}
