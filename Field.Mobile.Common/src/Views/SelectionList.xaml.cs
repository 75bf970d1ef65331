/*
 * Code-behind for a selection page that hides the navigation bar and back button. As search text
 * changes, it filters whichever list view matches the view model's grouped or multi-select mode.
 * Back presses and pull-to-refresh are forwarded to view model commands.
 */
using System;
using Field.Mobile.Common.ViewModels;
using Prism.Navigation.Xaml;
using Syncfusion.SfPullToRefresh.XForms;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views
{
    public partial class SelectionList : ContentPage
    {
        public SelectionListViewModel ViewModel => BindingContext as SelectionListViewModel;

        public SelectionList()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        private void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Grouped wins over multi-select, so a grouped multi-select list filters the grouped
            // view.
            var listView = ViewModel.IsGrouped ? CreateEditGroupedListView : ViewModel.IsMultiSelect ? CreateEditMultiSelectListView : CreateEditListView;
            listView.DataSource.Filter = FilterList;
            listView.DataSource.RefreshFilter();

            // The empty-results state is set only when search text is present, so clearing the box
            // resets it.
            if (ViewModel != null)
                ViewModel.IsEmptySearchResults = !string.IsNullOrEmpty(e.NewTextValue) && listView.DataSource.Items.Count == 0;
        }

        bool FilterList(object obj)
        {
            // Items pass unfiltered whenever the search text or predicate is missing.
            if (!(obj is SelectableListItemViewModel selectionValue)
                || !(SearchBar != null
                    && !string.IsNullOrWhiteSpace(SearchBar.Text)
                    && ViewModel != null
                    && ViewModel.SearchPredicate != null))
                return true;

            return ViewModel.SearchPredicate(selectionValue.Item, SearchBar.Text);
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.BackCommand.Execute(null);
            // Returning true stops the platform's own pop, leaving navigation to BackCommand.
            return true;
        }

        void SfPullToRefresh_Refreshing(object sender, EventArgs e)
        {
            if (ViewModel == null)
                return;

            if (!ViewModel.IsRefreshingEnabled)
            {
                // Stops the spinner at once, since no refresh will run.
                pullRefresh.IsRefreshing = false;
            }
            else
            {
                ViewModel.RefreshListCommand.Execute(null);
            }
        }
    }
}
