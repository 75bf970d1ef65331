/*
 * On UWP, each scroll event of the photo collection runs the collection's remaining-items command
 * itself, whenever that command can execute.
 */
using Field.Mobile.Common.Style;
using Field.Mobile.PhotoModule.ViewModels;
using Syncfusion.XForms.BadgeView;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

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
            // On every other platform the handler returns at once.
            if (Device.RuntimePlatform != Device.UWP) return;

            var view = sender as CollectionView;
            if (view != null)
            {
                // This runs with a null parameter on each scroll event, so one scroll can fire it
                // many times. CanExecute is the only gate against repeat calls.
                if (view.RemainingItemsThresholdReachedCommand.CanExecute(null)) view.RemainingItemsThresholdReachedCommand.Execute(null);
            }
        }
    }
}
