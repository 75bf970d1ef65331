using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    /// <summary>
    /// The project's photos grouped by the date they were taken, newest first.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoTimeline : TelemetryMenuContainerPage
    {
        /// <summary>
        /// Hooks the page's slide menu to the navigation bar and hides the platform bar, so only
        /// the page's own bar shows.
        /// </summary>
        public PhotoTimeline()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates NavigationBar.
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoTimelineViewModel)?.NavigateBackCommand.Execute(null);
            // Returning true stops the platform from popping the page, so the view model's command
            // alone decides where back goes.
            return true;
        }
    }
}
