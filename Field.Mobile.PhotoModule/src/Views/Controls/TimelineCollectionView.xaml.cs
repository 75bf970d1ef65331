/*
 * Code-behind for a photo timeline list: when bound to a photo timeline view model it sizes the
 * list to the main page, loads more data while scrolling on iOS and UWP, and hides an image's name
 * label once that image loads.
 */
using System.Linq;
using Field.Mobile.Common.Extensions;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineCollectionView : ContentView
    {
        private Mobile.PhotoModule.ViewModels.PhotoTimelineViewModel _viewModel = null;
        public TimelineCollectionView()
        {
            InitializeComponent();
            
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The cast gives null for any other binding context, which skips the height setup.
            _viewModel = BindingContext as ViewModels.PhotoTimelineViewModel;
            if (_viewModel != null)
            {
                // The list fills the main page minus 50 units, so a page 800 high gives a list 750
                // high.
                Timeline_CollectionView.HeightRequest = Xamarin.Forms.Application.Current.MainPage.Height - 50;
            }
        }

        async private void PhotosCollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            if (Device.RuntimePlatform == "iOS")
            {
                // On iOS, more data loads only when there are more than one group, and the return
                // skips the UWP branch.
                if (_viewModel.GroupedData != null && _viewModel.GroupedData.Count > 1)
                {
                    await _viewModel?.LoadMoreData();
                    return;
                }
            }

            if (Device.RuntimePlatform == "UWP")
            {
                var cv = sender as CollectionView;
                if (cv != null)
                {
                    // On UWP, the threshold command runs on every scroll event whenever it can
                    // execute.
                    if (cv.RemainingItemsThresholdReachedCommand.CanExecute(null))
                        cv.RemainingItemsThresholdReachedCommand.Execute(null);
                }
            }
        }

        private void CachedImage_Success(object sender, CachedImageEvents.SuccessEventArgs e)
        {
            CachedImage image = (CachedImage)sender;

            if (image != null)
            {
                // The direct cast throws if the image's parent is not a StackLayout.
                StackLayout st = (StackLayout)image.Parent;
                if (st != null && !st.Children.IsNullOrEmpty())
                {
                    // Only the first child with StyleId "NameLabel" is hidden, so the loaded image
                    // replaces its text placeholder.
                    View nameLabel = st.Children.FirstOrDefault(x => x.StyleId == "NameLabel");
                    if (nameLabel != null)
                    {
                        nameLabel.IsVisible = false;
                    }
                }
            }
        }
    }
}
