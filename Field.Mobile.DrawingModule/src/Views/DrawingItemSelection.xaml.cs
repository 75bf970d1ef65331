/*
 * Hides the navigation bar and back button, filters the drawing list by case-insensitive search
 * text within each cell's formatted sheet title, and hands the first newly selected item to the
 * view model's tapped command.
 */
using Field.Mobile.DrawingModule.ViewModels;
using System;
using System.Linq;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingItemSelection : ContentPage
    {
        public DrawingItemSelection()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        public DrawingItemSelectionViewModel ViewModel => BindingContext as DrawingItemSelectionViewModel;

        private void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting the filter and then calling RefreshFilter reapplies it with the current
            // search text on every keystroke.
            ItemList.DataSource.Filter = FilterList;
            ItemList.DataSource.RefreshFilter();
        }
        private bool FilterList(object obj)
        {
            var viewModel = obj as DrawingCellViewModel;
            // Blank search text, a missing view model or an item that is not a
            // DrawingCellViewModel lets the item through; search text "a-1" matches title "A-101".
            if (SearchBar != null && !String.IsNullOrWhiteSpace(SearchBar.Text) && ViewModel != null && viewModel != null)
                return viewModel.FormattedSheetTitle.ToLower().Contains(SearchBar.Text.ToLower());
            return true;
        }

        /// <summary>
        /// When no item was added to the selection, null is passed to the command.
        /// </summary>
        void ItemList_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
               => ViewModel?.TappedCommand.Execute(e.AddedItems.FirstOrDefault());
    }
}
