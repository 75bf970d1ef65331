using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Projects : ContentPage
    {
        public Projects()
        {
            InitializeComponent();

            // The page hides the built-in navigation bar because row 0 of the grid shows its own
            // TeamNavigationBar with a back command.
            NavigationPage.SetHasNavigationBar(this, false);

            ChooseCorrectRefreshListView();

            // Null-conditional, since the bar comes from the XAML and ChooseCorrectRefreshListView
            // runs first.
            SearchSortFilterBar?.RemoveFilterButton();
        }

        /// <summary>
        /// Android and IOS would crash when we used the UWP specific
        /// RefreshViewUWP listview. Android would either not fire
        /// the RemainingItemsThresholdReachedCommand in our viewmodel or crash 
        /// the app when the user attempted to markup a photo.
        /// 
        /// UWP would crash due to the EntityListIOSAndroid Listview.
        /// </summary>
        public void ChooseCorrectRefreshListView()
        {
            if (DeviceInfo.Platform == DevicePlatform.UWP)
            {
                EntityListParentStackLayout.Children.Remove(EntityListIOSAndroid);
            }
            else
            {
                // Removing one list leaves only the other bound to the view model, so refresh and
                // load-more commands are not driven twice.
                EntityListParentStackLayout.Children.Remove(RefreshViewUWP);
            }
        }
    }
}
