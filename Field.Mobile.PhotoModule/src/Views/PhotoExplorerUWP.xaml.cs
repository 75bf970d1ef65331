using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Plugin.Media;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    /// <summary>
    /// Main view for photos on UWP
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoExplorerUWP : TelemetryMenuContainerPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PhotoExplorerUWP() : base()
        {
            // InitializeComponent must run first: NavigationBar is created by it, so reading its
            // SlideMenu earlier would hit null.
            InitializeComponent();
            SlideMenu = NavigationBar.SlideMenu;
            // The bar gets this page as its menu container, so its menu button can open this
            // page's slide menu.
            NavigationBar.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Binding context changed.
        /// </summary>
        protected override void OnBindingContextChanged() => base.OnBindingContextChanged();

        /// <summary>
        /// Resize the slide menu to the page height.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Both the request and an explicit Layout are set so the menu matches the new height
            // on this pass, not only on the next measure.
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        /// <summary>
        /// Back button clicked.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as PhotoExplorerViewModel;
            viewModel?.BackCommand.Execute(null);
            // Returning true always stops the platform's default back navigation; BackCommand
            // decides where to go, and nothing happens if the view model is missing.
            return true;
        }

        /// <summary>
        /// Page left
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The grid field is dropped when the page is left.
            PhotoCollectionView = null;

            if (Device.RuntimePlatform != Device.UWP)
                HideMenu();
        }

        /// <summary>
        /// Initialize the media plugin.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The media plugin is initialized on every appearance, before any capture or pick.
            await CrossMedia.Current.Initialize();
        }
    }
}
