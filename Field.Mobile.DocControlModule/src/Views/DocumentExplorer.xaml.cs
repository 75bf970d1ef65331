/*
 * Page that takes its slide menu from its own navigation bar, keeps that menu as tall as the page,
 * and sends hardware back presses to the bound view model.
 */
using Field.Mobile.Common.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentExplorer : TelemetryMenuContainerPage
    {
        public DocumentExplorer()
        {
            InitializeComponent();
            SlideMenu = NavigationBar.SlideMenu;
            this.NavigationBar.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On Android the page is enabled again each time it appears, while other platforms
            // keep their current state.
            IsEnabled = IsEnabled || Device.RuntimePlatform.Equals(Device.Android);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsEnabled = IsEnabled && !Device.RuntimePlatform.Equals(Device.Android);
            if (Device.RuntimePlatform != Device.UWP) HideMenu();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Besides setting the height request, the Layout call applies the new height to the
            // menu straight away.
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ViewModels.DocumentExplorerViewModel)?.BackCommand.Execute(null);
            // Returning true marks the back press as handled, even when no view model is bound.
            return true;
        }
    }
}
