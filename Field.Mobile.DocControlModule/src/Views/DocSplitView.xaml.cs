using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DocControlModule.Views.Controls;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.DocControlModule.ViewModels;
using Field.Mobile.Common.ViewModels.Controls;
using System.ComponentModel;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.DocControlModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocSplitView : KeyboardResizeTelemetryMenuContainerPage
    {
        DocSplitViewViewModel _currentViewModel;

        public DocSplitView()
        {
            InitializeComponent();
            
            // The page takes the navigation bar's menu and registers itself as its container so
            // the bar can open and close it.
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;
            
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Unsubscribe from the previous view model first so a replaced binding context stops
            // raising into this page and is not kept alive by the handler.
            if (_currentViewModel != null)
                _currentViewModel.PropertyChanged -= OnViewModelPropertyChanged;

            if (BindingContext != null)
            {
                // A binding context of any other type leaves _currentViewModel null and no handler
                // attached.
                _currentViewModel = BindingContext as DocSplitViewViewModel;

                if (_currentViewModel != null)
                    _currentViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_currentViewModel.DetailView))
            {
                // Adding content view and flipping page layout as quickly as possible
                // leads to layout and measurement issues (improper redrawing, jitter/stuttering)
                // in iOS and UWP. Additionally, in iOS, iOS11DeviceWorkaround() doesn't locate
                // the keyboard on Page.Padding changes; only on BindingContext changes which
                // conflict with this method's source of ViewModel changes. I'm hacking this fix
                // to wait for the current layout to be completed before applying any changes.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Runs on the main thread after the current layout pass, so the content swap
                    // does not race the layout flip; the cast fails if DetailView is not a
                    // Xamarin.Forms.View.
                    DetailView.Content = (Xamarin.Forms.View)_currentViewModel.DetailView;
                });
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ExplorerView.OnAppearing();

            // Awaited after the explorer is notified so media setup does not delay the list; being
            // async void, exceptions here are not observed by callers.
            await CrossMedia.Current.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (Device.RuntimePlatform != Device.UWP)
            {
                HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The slide menu is resized to the full page height on every allocation, including
            // rotation.
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            var context = BindingContext as DocSplitViewViewModel;
            context?.BackCommand.Execute(null);
            // Always returns true so the platform never pops the page itself; back navigation goes
            // through the view model's BackCommand.
            return true;
        }
    }
}
