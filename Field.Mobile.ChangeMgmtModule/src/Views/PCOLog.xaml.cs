using Field.Mobile.Common.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    /// <summary>
    /// The project's change order list. The page draws its own navigation bar, whose menu slides
    /// over this page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOLog : TelemetryMenuContainerPage
    {
        public PCOLog()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext != null)
            {
                SlideMenu = NavigationBar.SlideMenu;
                NavigationBar.MenuContainer = this;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // ItemSelected fires only when the selection changes, so clearing it lets the same PCO
            // be opened again.
            PCOList.SelectedItem = null;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // An open menu is closed when another page comes on top.
            HideMenu();
        }
    }
}
