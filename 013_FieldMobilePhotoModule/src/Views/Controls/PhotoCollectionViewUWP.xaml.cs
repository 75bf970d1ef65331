using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.CustomViews;
using Field.Mobile.PhotoModule.Annotations;
using Field.Mobile.PhotoModule.Converter;
using Field.Mobile.PhotoModule.Model;
using Field.Mobile.PhotoModule.ViewModels;
using Field.Strings.Core;
using Field.Strings.Strings.Interface;
using Syncfusion.XForms.BadgeView;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MediaType = Field.Mobile.PhotoModule.Model.MediaType;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    public partial class PhotoCollectionViewUWP : ContentView
    {
        private PhotoExplorerViewModel _viewModel;

        public PhotoCollectionViewUWP()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            _viewModel = BindingContext as PhotoExplorerViewModel;
        }

        private void PhotosCollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // Other platforms ignore scrolling here; only UWP requests more photos this way.
            if (Device.RuntimePlatform != Device.UWP) return;

            // A sender that is not a CollectionView does nothing.
            var view = sender as CollectionView;
            if (view != null)
            {
                // Runs on every scroll event, not only at the threshold; CanExecute decides
                // whether a load actually starts.
                if (view.RemainingItemsThresholdReachedCommand.CanExecute(null)) view.RemainingItemsThresholdReachedCommand.Execute(null);
            }
        }
    }
}
