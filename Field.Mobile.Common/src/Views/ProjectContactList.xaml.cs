using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectContactList : TelemetryMenuContainerPage
    {
        /// <summary>
        /// Page that shows a list of contacts on the current project
        /// </summary>
        public ProjectContactList()
        {
            InitializeComponent();

            // Connect the SlideOutKit's SlideMenu to the one on our page
            SlideMenu = NavigationBar.SlideMenu;

            // Connect the back command on the navbar to the old menu we had connected
            NavigationBar.MenuContainer = this;
            // The TeamNavigationBar declared in the XAML stands in for the platform navigation
            // bar, so the platform one is hidden.
            NavigationPage.SetHasNavigationBar(this, false);

            if ( Device.Idiom == TargetIdiom.Desktop )
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Clear the selection so that tapping the same contact again after returning raises
            // ItemSelected. ListView raises ItemSelected only when the selection changes, and
            // clearing it here also raises ItemSelected.
            ContactList.SelectedItem = null;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Prevent the menu from appearing after we navigate away
            // the UWP app needs to be allowed to keep the slide menu open
            // in case the user hits the hamburger button to navigate
            // and the hamburger button just toggles the menu open/closed
            // whereas on a phone we don't want the menu to remain open
            if (Device.RuntimePlatform != Device.UWP)
            {
                HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // The slide menu is not being resized automatically, so doing it
            // by hand here
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        /// <summary>
        /// Back is always consumed here, even when the binding context is not a
        /// ProjectContactListViewModel, so leaving the page happens only through BackCommand.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            (this.BindingContext as ProjectContactListViewModel)?.BackCommand.Execute(null);

            // Return true to prevent the page from going back
            return true;
        }
    }
}
