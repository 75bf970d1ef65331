/*
 * Sets up a page that takes its slide menu from its navigation bar, hides the platform navigation
 * bar, closes the menu when the page disappears except on UWP, and stretches the menu to the page
 * height on each size change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NoAccessToModulePage : TelemetryMenuContainerPage
	{
		public NoAccessToModulePage ()
		{
			InitializeComponent ();
            // SlideMenu must be set here, because OnSizeAllocated uses it without a null check.
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (Device.RuntimePlatform != "UWP")
            {
                HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            SlideMenu.HeightRequest = height;
            // Along with the height request, the menu is laid out again at once with its current
            // position and width and the new height.
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }
    }
}
