using Field.Mobile.SubmittalModule.ViewModels;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views
{
    /// <summary>
    /// Submittal log beside the detail of the selected submittal, for master-detail layouts.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalSplitView
    {
        public SubmittalSplitView()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            IsEnabled |= Device.RuntimePlatform.Equals(Device.Android);
            await CrossMedia.Current.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Disabled on Android while hidden, as the submittal list page does.
            IsEnabled &= !Device.RuntimePlatform.Equals(Device.Android);

            if (Device.RuntimePlatform != Device.UWP)
            {
                HideMenu();
            }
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

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as SubmittalSplitViewViewModel)?.BackCommand.Execute(null);
            // Back goes through the view model only; the page is never popped here.
            return true;
        }
    }
}
