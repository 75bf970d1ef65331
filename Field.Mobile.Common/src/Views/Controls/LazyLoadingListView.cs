/*
 * Extends a list view that recycles its row views so that showing the last row runs a load-more
 * command.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A list that asks for more records (LoadMoreCommand) when its last row appears.
    /// </summary>
    public class LazyLoadingListView : ListView
    {
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(LazyLoadingListView));

        public LazyLoadingListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            ItemAppearing += OnItemAppearing;
        }

        public ICommand LoadMoreCommand
        {
            get => (ICommand)GetValue(LoadMoreCommandProperty);
            set => SetValue(LoadMoreCommandProperty, value);
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Only IList sources are counted. With 20 items the check passes when index 19
            // appears, and it passes again each time that row reappears while CanExecute(null)
            // stays true.
            if (ItemsSource is System.Collections.IList items && e.ItemIndex == items.Count - 1 && LoadMoreCommand?.CanExecute(null) == true)
                LoadMoreCommand.Execute(null);
        }
    }
}
