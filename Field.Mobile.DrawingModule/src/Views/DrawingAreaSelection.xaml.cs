/*
 * Lists items on a page with no navigation bar, filters them by the search bar text, and hands a
 * selected item to the view model's tapped command. Each text change reinstalls the filter and
 * re-runs it.
 */
using System;
using System.Linq;
using Field.Mobile.DrawingModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingAreaSelection : ContentPage
    {
        public DrawingAreaSelectionViewModel ViewModel => BindingContext as DrawingAreaSelectionViewModel;

        public DrawingAreaSelection()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            ItemList.DataSource.Filter = FilterList;
            ItemList.DataSource.RefreshFilter();
        }

        /// <summary>
        /// Keeps items whose Name contains the search text, ignoring case, so "Pump" matches "pu";
        /// blank text keeps every item.
        /// </summary>
        bool FilterList(object obj)
        {
            var data = obj as ItemVm;
            if (SearchBar != null == true && !string.IsNullOrWhiteSpace(SearchBar.Text) && ViewModel != null && data != null)
                return data.Name.ToLower().Contains(SearchBar.Text.ToLower());

            return true;
        }

        void ItemList_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            // Only the first newly selected item is passed, or null if none was added.
            ViewModel?.TappedCommand.Execute(e.AddedItems.FirstOrDefault());
        }
    }
}
