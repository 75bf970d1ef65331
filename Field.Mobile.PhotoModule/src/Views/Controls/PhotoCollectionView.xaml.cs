/*
 * Sizes the photo list to the main page once a PhotoExplorerViewModel becomes the binding context,
 * then shows or hides the view model's back-navigation flag as the list scrolls. The scroll
 * handler relies on the view model cached here and does nothing before one is bound.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Style;
using Field.Mobile.PhotoModule.ViewModels;
using Syncfusion.XForms.BadgeView;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    public partial class PhotoCollectionView : ContentView
    {
        private PhotoExplorerViewModel _viewModel;

        public PhotoCollectionView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            _viewModel = BindingContext as PhotoExplorerViewModel;
            if (_viewModel != null)
            {
                // Set once per binding-context change: a main page 800 high gives a list 750 high.
                PhotosCollectionView.HeightRequest = Application.Current.MainPage.Height - 50;
            }
        }

        private void PhotosCollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            try {
                if (_viewModel == null) {
                    return;
                }
                // An index of 0 restores visibility through the view model. An index of 5 or more
                // hides it. Indices 1 to 4 leave it as it was.
                if (e.FirstVisibleItemIndex == 0)
                {
                        _viewModel.NavigationBackVisible = _viewModel.SetNavigationVisibility();
                }
                else if (e.FirstVisibleItemIndex > 4)
                {
                    _viewModel.NavigationBackVisible = false;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged only when a view model and logger exist, and are not rethrown.
                _viewModel?.Logger?.Log("[_viewModel] on PhotosCollectionView_Scrolled() error " + exc.Message);
               
            }
        }
    }
}
