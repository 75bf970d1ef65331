/*
 * Code-behind for a project home page. It connects the navigation bar's slide menu to the page and
 * hides the navigation bar. It tracks the bound view model and copies its bulletin HTML into a web
 * view and its image URI into a header image. Lifecycle overrides toggle the page's enabled state
 * on Android and send the back button to the view model.
 */
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectHome : TelemetryMenuContainerPage
    {
        private ProjectHomeViewModel _viewModel;

        public ProjectHome()
        {
            InitializeComponent();

            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;
            BindableLayout.SetItemTemplate(RecentRecordsList, CreateRecentRecordTemplate());

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
                NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();


            if (_viewModel != null)
            {
                // Detach from the previous view model so it stops updating this page after the
                // binding context is replaced.
                _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            _viewModel = BindingContext as ProjectHomeViewModel;

            if (_viewModel != null)
            {
                _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ProjectHomeViewModel.BulletinHtml))
            {
                BulletinWebView.Source = new HtmlWebViewSource()
                {
                    Html = _viewModel?.BulletinHtml
                };
            }
            else if (e.PropertyName == nameof(ProjectHomeViewModel.ImageUri))
            {
                // A null URI clears the header image instead of calling ImageSource.FromUri.
                ProjectHeaderImage.Source = _viewModel?.ImageUri == null ? null : ImageSource.FromUri(_viewModel.ImageUri);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The OR only re-enables the page on Android; on other platforms IsEnabled keeps its
            // value.
            IsEnabled |= Device.RuntimePlatform.Equals("Android");
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The AND disables the page only on Android, pairing with OnAppearing.
            IsEnabled &= !Device.RuntimePlatform.Equals("Android");

            if (Device.RuntimePlatform != Device.UWP)
            {
                HideMenu();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = BindingContext as ProjectHomeViewModel;
            vm?.BackCommand.Execute(null);
            // Returning true marks the press as handled, so no default back navigation happens
            // even when no view model is bound.
            return true;
        }
    }
}
