using Field.Mobile.Common.Helpers;
using DralaRix.Common.Behaviors;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Field.Strings;
using Field.Mobile.Common.Style;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LazyLoadingModuleListView : ContentView
    {
        public LazyLoadingModuleListView()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since the named list views are null before it.
            ChooseCorrectRefreshListView();
        }

        public LazyLoadingModuleListView(bool isLastSyncVisible, bool isSortVisible, bool isFilterVisible)
        {
            InitializeComponent();
            ChooseCorrectRefreshListView();

            //see if we need to add banners/options
            if (!isLastSyncVisible) FilterAndSyncBannerLayout.Children.Remove(LastSyncBannerView);

            // Removed rather than hidden, so the bar's IsFilterVisible binding cannot bring the
            // buttons back.
            if (!isSortVisible) SearchSortFilterBar.RemoveSortButton();
            if (!isFilterVisible) SearchSortFilterBar.RemoveFilterButton();
        }

        //IOS and Android downloading from the api both use the same refreshview, but UWP wasn't finding the namescope fo ListViewBase.
        public void ChooseCorrectRefreshListView()
        {
            // Both list variants exist in the XAML; exactly one must be removed here, otherwise
            // two lists bound to the same items and commands would show and both fire
            // ItemSelected.
            if (DeviceInfo.Platform == DevicePlatform.UWP)
            {
                EntityListParentStackLayout.Children.Remove(EntityListIOSAndroid);
            } else
            {
                EntityListParentStackLayout.Children.Remove(RefreshViewUWP);
            }
        }

        /// <summary>
        /// Forms bug workaround
        /// Clicking the background of the screen makes the keyboard close. This also intercepts the touch event that clears the itemselected property of the list view, so you can't select the same item again.
        /// </summary>
        public void OnAppearing()
        {
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // On phones, clearing the selection lets the user reopen the same item;
                // ItemSelected only fires when the selection changes.
                EntityListIOSAndroid.SelectedItem = null;
            }
        }
    }
}
