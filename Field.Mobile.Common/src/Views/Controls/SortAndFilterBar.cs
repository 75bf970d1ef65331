/*
 * Builds a horizontal strip holding a search box and two 24-unit icons, and passes the icons' taps
 * to commands and their visibility to flags that a page binds. The search box reads Filter from
 * the inherited binding context. Its search command comes through this control's own
 * SearchCommand, which by default is bound to the context's UserActivatedSearchCommand. The layout
 * is kept in a field so either icon can later be taken out of the strip.
 */
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The bar above a record list: a search box bound to the list's Filter (searching runs
    /// SearchCommand, the paginated lists' UserActivatedSearchCommand unless set), a sort button
    /// (ChangeSortCommand, while CanSort) and a filter button (FilterCommand, while
    /// IsFilterVisible; blue while a filter is active).
    /// </summary>
    public class SortAndFilterBar : ContentView
    {
        public static readonly BindableProperty CanSortProperty = BindableProperty.Create(nameof(CanSort), typeof(bool), typeof(SortAndFilterBar), true);
        public static readonly BindableProperty ChangeSortCommandProperty = BindableProperty.Create(nameof(ChangeSortCommand), typeof(ICommand), typeof(SortAndFilterBar));
        public static readonly BindableProperty IsFilterVisibleProperty = BindableProperty.Create(nameof(IsFilterVisible), typeof(bool), typeof(SortAndFilterBar), true);
        /// <summary>
        /// The tint changes only when the value changes, so the gravel tint set on the filter image
        /// at construction stands for the default false. Setting it to true paints the image blue,
        /// and setting it back to false restores gravel.
        /// </summary>
        public static readonly BindableProperty IsFilterActiveProperty = BindableProperty.Create(nameof(IsFilterActive), typeof(bool), typeof(SortAndFilterBar), false, propertyChanged: (b, o, n) => ((SortAndFilterBar)b)._filterImage.TintColor = (bool)n ? DralaRix.Forms.Style.Colors.BritetecBlue : DralaRix.Forms.Style.Colors.BritetecGravel);
        public static readonly BindableProperty FilterCommandProperty = BindableProperty.Create(nameof(FilterCommand), typeof(ICommand), typeof(SortAndFilterBar));
        public static readonly BindableProperty SearchCommandProperty = BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(SortAndFilterBar));

        private readonly StackLayout _layout;
        private readonly View _sortButton;
        private readonly View _filterButton;
        private readonly TintedSvgImage _filterImage;

        public SortAndFilterBar()
        {
            var search = new SearchBar { Placeholder = FieldLocalization.Search, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent };
            search.SetBinding(SearchBar.TextProperty, "Filter");
            // This binds against the binding context, like Filter above. The search bar reads this
            // property rather than the context, so whatever it holds, whether the default or a
            // value a page sets, is the command that searching runs.
            this.SetBinding(SearchCommandProperty, "UserActivatedSearchCommand");
            search.SetBinding(SearchBar.SearchCommandProperty, new Binding(nameof(SearchCommand), source: this));

            var sortImage = new TintedSvgImage { Source = SVGResourcePaths.ListSort, TintColor = DralaRix.Forms.Style.Colors.BritetecGravel, HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center };
            // The lambda reads ChangeSortCommand at tap time, so a command bound after
            // construction is still used. With no command bound, the tap does nothing, and
            // CanExecute is not consulted.
            sortImage.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => ChangeSortCommand?.Execute(null)) });
            sortImage.SetBinding(IsVisibleProperty, new Binding(nameof(CanSort), source: this));
            _sortButton = sortImage;

            _filterImage = new TintedSvgImage { Source = SVGResourcePaths.More, TintColor = DralaRix.Forms.Style.Colors.BritetecGravel, HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center, AutomationId = FieldLocalization.Filter };
            _filterImage.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => FilterCommand?.Execute(null)) });
            _filterImage.SetBinding(IsVisibleProperty, new Binding(nameof(IsFilterVisible), source: this));
            _filterButton = _filterImage;

            // The order of the children sets the visual order: the search box comes first and
            // fills the spare width, then the sort and filter icons at their fixed size.
            Content = _layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 0, 15, 0),
                Spacing = 15,
                Children = { search, _sortButton, _filterButton }
            };
        }

        public bool CanSort { get => (bool)GetValue(CanSortProperty); set => SetValue(CanSortProperty, value); }
        public ICommand ChangeSortCommand { get => (ICommand)GetValue(ChangeSortCommandProperty); set => SetValue(ChangeSortCommandProperty, value); }
        public bool IsFilterVisible { get => (bool)GetValue(IsFilterVisibleProperty); set => SetValue(IsFilterVisibleProperty, value); }
        public bool IsFilterActive { get => (bool)GetValue(IsFilterActiveProperty); set => SetValue(IsFilterActiveProperty, value); }
        public ICommand FilterCommand { get => (ICommand)GetValue(FilterCommandProperty); set => SetValue(FilterCommandProperty, value); }
        public ICommand SearchCommand { get => (ICommand)GetValue(SearchCommandProperty); set => SetValue(SearchCommandProperty, value); }

        /// <summary>
        /// This removes the icon from the layout rather than hiding it, so CanSort no longer
        /// matters afterwards. A second call finds nothing to remove and has no effect.
        /// </summary>
        public void RemoveSortButton() => _layout.Children.Remove(_sortButton);

        /// <summary>
        /// This works like RemoveSortButton, for the filter icon. IsFilterVisible and
        /// IsFilterActive still set the detached image's properties, but the image is no longer
        /// shown.
        /// </summary>
        public void RemoveFilterButton() => _layout.Children.Remove(_filterButton);
    }
}
