/*
 * Code-behind for a page that hosts a slide menu and a work list, with a detail area whose content
 * follows the view model's DetailView property. Binding-context changes move the property-changed
 * subscription to the new view model and register this page as the navigation's menu container.
 * Back presses are handed to the view model's BackCommand.
 */
using System.ComponentModel;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkItemsSplitView : TelemetryMenuContainerPage
    {
        /// <summary>
        /// Kept so the handler can be detached when the binding context changes, which stops stale
        /// view models from driving this page.
        /// </summary>
        private WorkItemsSplitViewViewModel _currentViewModel;

        public WorkItemsSplitView()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Detach first, so rebinding never leaves the old view model subscribed or attaches
            // the handler twice.
            if (_currentViewModel != null)
            {
                _currentViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (this.BindingContext != null)
            {
                SlideMenu = TeamNavigation.SlideMenu;
                TeamNavigation.MenuContainer = this;

                _currentViewModel = this.BindingContext as WorkItemsSplitViewViewModel;
                if (_currentViewModel != null)
                {
                    _currentViewModel.PropertyChanged += OnViewModelPropertyChanged;
                }
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DetailView")
            {
                // Property changes may arrive off the UI thread, so the content swap is marshaled
                // to the main thread. The null check covers a binding context that is no longer
                // this view model type by the time the callback runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DetailView.Content = _currentViewModel?.DetailView;
                });
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            WorkListView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Hidden on every platform except UWP.
            if (Device.RuntimePlatform != "UWP")
            {
                HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Setting HeightRequest alone would wait for a later layout pass, so Layout applies
            // the new height immediately and keeps the current position and width.
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = this.BindingContext as WorkItemsSplitViewViewModel;
            vm?.BackCommand.Execute(null);
            // Returning true consumes the back press even when no view model is bound, so the
            // platform never pops the page itself.
            return true;
        }
    }
}
