using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurrentlySyncingList : ContentPage
    {
        public CurrentlySyncingList()
        {
            InitializeComponent();
            // The rows are the cell built in code (CurrentlySyncingList.SyncingItemCell.xaml.cs); the XAML template is empty.
            SyncingEntitiesList.ItemTemplate = new DataTemplate(CreateSyncingItemCell);

            // The native bar is hidden because the page's TeamNavigationBar supplies the title and
            // back button.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
