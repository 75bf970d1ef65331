// Stands in for the Syncfusion.SfListView.XForms package, which is not served here: a small
// working replacement written from this app's callers. The list shows DataSource.DisplayItems
// (filtered, sorted and grouped) as views made from its templates, and raises ItemTapped,
// SelectionChanged, ItemDragging, Loaded and the group events as the callers handle them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Syncfusion.DataSource;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum ItemType
    {
        GroupHeader,
        Item
    }

    [Flags]
    public enum DragStartMode
    {
        None = 0,
        OnHold = 1,
        OnDragIndicator = 2
    }

    public enum DragAction
    {
        Start,
        Drop
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView),
            propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).DataSource.Source = (IEnumerable)newValue);
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(Syncfusion.DataSource.DataSource), typeof(SfListView),
            propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).HookDataSource((Syncfusion.DataSource.DataSource)oldValue),
            defaultValueCreator: bindable => new Syncfusion.DataSource.DataSource());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).OnSelectedItemChanged(oldValue, newValue));
        public static readonly BindableProperty SelectionModeProperty = Create(nameof(SelectionMode), SelectionMode.Single);
        public static readonly BindableProperty ItemTemplateProperty = Create<DataTemplate>(nameof(ItemTemplate));
        public static readonly BindableProperty HeaderTemplateProperty = Create<DataTemplate>(nameof(HeaderTemplate));
        public static readonly BindableProperty GroupHeaderTemplateProperty = Create<DataTemplate>(nameof(GroupHeaderTemplate));
        public static readonly BindableProperty RightSwipeTemplateProperty = Create<DataTemplate>(nameof(RightSwipeTemplate));
        public static readonly BindableProperty ItemSizeProperty = Create(nameof(ItemSize), -1d);
        public static readonly BindableProperty HeaderSizeProperty = Create(nameof(HeaderSize), -1d);
        public static readonly BindableProperty GroupHeaderSizeProperty = Create(nameof(GroupHeaderSize), -1d);
        public static readonly BindableProperty ItemSpacingProperty = Create(nameof(ItemSpacing), default(Thickness));
        public static readonly BindableProperty SelectionBackgroundColorProperty = Create(nameof(SelectionBackgroundColor), Color.FromHex("#E4E4E4"));
        public static readonly BindableProperty FocusBorderColorProperty = Create(nameof(FocusBorderColor), Color.Default);
        public static readonly BindableProperty AllowSwipingProperty = Create(nameof(AllowSwiping), false);
        public static readonly BindableProperty AllowGroupExpandCollapseProperty = Create(nameof(AllowGroupExpandCollapse), false);
        /// <summary>
        /// IsStickyGroupHeader only triggers a rebuild of the rows here, so group headers scroll
        /// away with their items, whereas in Syncfusion's list true keeps the current group's
        /// header pinned at the top while scrolling.
        /// </summary>
        public static readonly BindableProperty IsStickyGroupHeaderProperty = Create(nameof(IsStickyGroupHeader), false);
        /// <summary>
        /// DragStartMode is stored and triggers a rebuild of the rows, but nothing here reads it,
        /// so no gesture starts a drag and only DragItem moves an item; in Syncfusion's list,
        /// OnHold starts a drag on a long press.
        /// </summary>
        public static readonly BindableProperty DragStartModeProperty = Create(nameof(DragStartMode), DragStartMode.None);

        static BindableProperty Create<T>(string name, T defaultValue = default)
        {
            return BindableProperty.Create(name, typeof(T), typeof(SfListView), defaultValue,
                propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).Render());
        }

        internal readonly VisualContainer Container = new VisualContainer();
        LayoutBase layoutManager;
        bool loadedRaised;

        public SfListView()
        {
            Content = new ScrollView { Content = Container };
            HookDataSource(null);
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public Syncfusion.DataSource.DataSource DataSource { get => (Syncfusion.DataSource.DataSource)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public DataTemplate GroupHeaderTemplate { get => (DataTemplate)GetValue(GroupHeaderTemplateProperty); set => SetValue(GroupHeaderTemplateProperty, value); }
        public DataTemplate RightSwipeTemplate { get => (DataTemplate)GetValue(RightSwipeTemplateProperty); set => SetValue(RightSwipeTemplateProperty, value); }
        public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }
        public double HeaderSize { get => (double)GetValue(HeaderSizeProperty); set => SetValue(HeaderSizeProperty, value); }
        public double GroupHeaderSize { get => (double)GetValue(GroupHeaderSizeProperty); set => SetValue(GroupHeaderSizeProperty, value); }
        public Thickness ItemSpacing { get => (Thickness)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
        public Color SelectionBackgroundColor { get => (Color)GetValue(SelectionBackgroundColorProperty); set => SetValue(SelectionBackgroundColorProperty, value); }
        public Color FocusBorderColor { get => (Color)GetValue(FocusBorderColorProperty); set => SetValue(FocusBorderColorProperty, value); }
        public bool AllowSwiping { get => (bool)GetValue(AllowSwipingProperty); set => SetValue(AllowSwipingProperty, value); }
        public bool AllowGroupExpandCollapse { get => (bool)GetValue(AllowGroupExpandCollapseProperty); set => SetValue(AllowGroupExpandCollapseProperty, value); }
        public bool IsStickyGroupHeader { get => (bool)GetValue(IsStickyGroupHeaderProperty); set => SetValue(IsStickyGroupHeaderProperty, value); }
        public DragStartMode DragStartMode { get => (DragStartMode)GetValue(DragStartModeProperty); set => SetValue(DragStartModeProperty, value); }
        public AutoScroller AutoScroller { get; } = new AutoScroller();

        /// <summary>
        /// A GridLayout with a SpanCount above 1 shows that many items side by side.
        /// </summary>
        public LayoutBase LayoutManager
        {
            get => layoutManager;
            set
            {
                if (layoutManager != null)
                    layoutManager.PropertyChanged -= OnLayoutManagerPropertyChanged;
                layoutManager = value;
                if (layoutManager != null)
                {
                    SetInheritedBindingContext(layoutManager, BindingContext);
                    layoutManager.PropertyChanged += OnLayoutManagerPropertyChanged;
                }
                Render();
            }
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<ItemDraggingEventArgs> ItemDragging;
        public event EventHandler<ListViewLoadedEventArgs> Loaded;
        public event EventHandler<GroupExpandCollapseChangedEventArgs> GroupExpanded;
        public event EventHandler<GroupExpandCollapseChangedEventArgs> GroupCollapsed;

        /// <summary>
        /// What a tap on a row or group header does: ItemTapped first; unless a handler marks it
        /// Handled, a group header then opens or closes (when AllowGroupExpandCollapse) and an
        /// item is selected. The callers rely on SelectedItem and SelectionChanged following a
        /// tap whatever the mode, so None differs from Single only in leaving the row
        /// unhighlighted; Multiple adds or removes the item in SelectedItems.
        /// </summary>
        public void TapItem(object itemData)
        {
            var group = itemData as GroupResult;
            var args = new ItemTappedEventArgs(group != null ? ItemType.GroupHeader : ItemType.Item, itemData);
            ItemTapped?.Invoke(this, args);
            if (args.Handled)
                return;

            if (group != null)
            {
                if (AllowGroupExpandCollapse)
                    SetExpanded(group, !group.IsExpand, true);
            }
            else if (SelectionMode == SelectionMode.Multiple)
            {
                var removed = SelectedItems.Remove(itemData);
                if (!removed)
                    SelectedItems.Add(itemData);
                UpdateHighlights();
                var changed = new[] { itemData };
                SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(removed ? new object[0] : changed, removed ? changed : new object[0]));
            }
            else
            {
                SelectedItem = itemData;
            }
        }

        /// <summary>
        /// Drags an item to a position of DataSource.DisplayItems (group headers count, the list
        /// header does not): ItemDragging is raised with Start and, unless cancelled, with Drop,
        /// whose Bounds are those of the row now at the new index. The handlers move the item.
        /// </summary>
        public void DragItem(object itemData, int newIndex)
        {
            var oldIndex = DataSource.DisplayItems.IndexOf(itemData);
            var start = new ItemDraggingEventArgs(DragAction.Start, itemData, oldIndex, oldIndex, BoundsAt(oldIndex));
            ItemDragging?.Invoke(this, start);
            if (!start.Cancel)
                ItemDragging?.Invoke(this, new ItemDraggingEventArgs(DragAction.Drop, itemData, oldIndex, newIndex, BoundsAt(newIndex)));
        }

        public void ExpandGroup(GroupResult group) => SetExpanded(group, true, true);

        public void ExpandAll() => SetAllExpanded(true);

        public void CollapseAll() => SetAllExpanded(false);

        void SetAllExpanded(bool expanded)
        {
            foreach (var group in DataSource.Groups.ToList())
                SetExpanded(group, expanded, false);
            Render();
        }

        void SetExpanded(GroupResult group, bool expanded, bool render)
        {
            if (group == null || group.IsExpand == expanded)
                return;
            group.IsExpand = expanded;
            if (render)
                Render();
            var args = new GroupExpandCollapseChangedEventArgs(new List<GroupResult> { group });
            (expanded ? GroupExpanded : GroupCollapsed)?.Invoke(this, args);
        }

        void HookDataSource(Syncfusion.DataSource.DataSource oldDataSource)
        {
            if (oldDataSource != null)
            {
                oldDataSource.PropertyChanged -= OnDataSourcePropertyChanged;
                oldDataSource.Source = null;
            }
            var dataSource = DataSource;
            dataSource.PropertyChanged += OnDataSourcePropertyChanged;
            dataSource.Source = ItemsSource;
        }

        void OnDataSourcePropertyChanged(object sender, PropertyChangedEventArgs e) => Render();

        void OnLayoutManagerPropertyChanged(object sender, PropertyChangedEventArgs e) => Render();

        void OnSelectedItemChanged(object oldValue, object newValue)
        {
            SelectedItems.Clear();
            if (newValue != null)
                SelectedItems.Add(newValue);
            UpdateHighlights();
            SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(
                newValue == null ? new object[0] : new[] { newValue },
                oldValue == null ? new object[0] : new[] { oldValue }));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (layoutManager != null)
                SetInheritedBindingContext(layoutManager, BindingContext);
        }

        /// <summary>
        /// Rebuilds the rows: the header, then a GroupHeaderItem or ListViewItem for each entry of
        /// DataSource.DisplayItems. Loaded is raised once, after the first rows from an
        /// ItemsSource, when the main thread next runs.
        /// </summary>
        void Render()
        {
            // Each call discards every row view and builds one for each entry of
            // DataSource.DisplayItems, unlike Syncfusion's list, which builds views only for the
            // rows in sight and reuses them while scrolling.
            Container.Children.Clear();
            if (HeaderTemplate != null)
            {
                var header = new HeaderItem { Content = CreateView(HeaderTemplate, null) };
                if (HeaderSize >= 0)
                    header.HeightRequest = HeaderSize;
                Container.Children.Add(header);
            }

            var span = (layoutManager as GridLayout)?.SpanCount ?? 1;
            StackLayout row = null;
            foreach (var entry in DataSource.DisplayItems)
            {
                if (entry is GroupResult group)
                {
                    row = null;
                    Container.Children.Add(new GroupHeaderItem(this, group));
                    continue;
                }
                var item = new ListViewItem(this, entry);
                if (span <= 1)
                {
                    Container.Children.Add(item);
                    continue;
                }
                if (row == null || row.Children.Count >= span)
                {
                    row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
                    Container.Children.Add(row);
                }
                item.HorizontalOptions = LayoutOptions.FillAndExpand;
                row.Children.Add(item);
            }
            UpdateHighlights();

            if (!loadedRaised && ItemsSource != null)
            {
                loadedRaised = true;
                Device.BeginInvokeOnMainThread(() => Loaded?.Invoke(this, new ListViewLoadedEventArgs()));
            }
        }

        IEnumerable<View> RowViews()
        {
            return Container.Children.Where(view => !(view is HeaderItem))
                .SelectMany(view => view is StackLayout row ? row.Children : (IEnumerable<View>)new[] { view });
        }

        Rectangle BoundsAt(int displayIndex)
        {
            var rows = RowViews().ToList();
            var view = displayIndex >= 0 && displayIndex < rows.Count ? rows[displayIndex] : rows.LastOrDefault();
            return view?.Bounds ?? Rectangle.Zero;
        }

        void UpdateHighlights()
        {
            foreach (var item in RowViews().OfType<ListViewItem>())
                item.BackgroundColor = SelectionMode != SelectionMode.None && SelectedItems.Contains(item.ItemData) ? SelectionBackgroundColor : Color.Default;
        }

        internal View CreateView(DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, this);
            var content = template?.CreateContent();
            return content as View ?? (content as ViewCell)?.View;
        }
    }

    /// <summary>
    /// The stack of rows inside the list's scroll view.
    /// </summary>
    public class VisualContainer : StackLayout
    {
        internal VisualContainer()
        {
            Spacing = 0;
        }
    }

    public class HeaderItem : ContentView
    {
        internal HeaderItem()
        {
        }
    }

    /// <summary>
    /// One item's row: the ItemTemplate's view with the item as BindingContext, the
    /// RightSwipeTemplate's view beside it when swiping is allowed (shown by a swipe to the left,
    /// hidden by a swipe to the right), and a tap that goes to SfListView.TapItem.
    /// </summary>
    public class ListViewItem : ContentView
    {
        internal ListViewItem(SfListView listView, object itemData)
        {
            ItemData = itemData;
            BindingContext = itemData;
            Margin = listView.ItemSpacing;
            if (listView.ItemSize >= 0)
                HeightRequest = listView.ItemSize;

            var view = listView.CreateView(listView.ItemTemplate, itemData) ?? new Label { Text = itemData?.ToString() };
            if (listView.AllowSwiping && listView.RightSwipeTemplate != null)
            {
                var swipeView = listView.CreateView(listView.RightSwipeTemplate, itemData);
                swipeView.IsVisible = false;
                var grid = new Grid { ColumnSpacing = 0 };
                grid.ColumnDefinitions.Add(new ColumnDefinition());
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.Children.Add(view, 0, 0);
                grid.Children.Add(swipeView, 1, 0);
                GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Left, Command = new Command(() => swipeView.IsVisible = true) });
                GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Right, Command = new Command(() => swipeView.IsVisible = false) });
                view = grid;
            }
            Content = view;
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => listView.TapItem(itemData)) });
        }

        public object ItemData { get; }
    }

    /// <summary>
    /// A group's header row, made from GroupHeaderTemplate with the GroupResult as
    /// BindingContext (Key, IsExpand); a tap goes to SfListView.TapItem.
    /// </summary>
    public class GroupHeaderItem : ContentView
    {
        internal GroupHeaderItem(SfListView listView, GroupResult group)
        {
            BindingContext = group;
            if (listView.GroupHeaderSize >= 0)
                HeightRequest = listView.GroupHeaderSize;
            Content = listView.CreateView(listView.GroupHeaderTemplate, group) ?? new Label { Text = group.Key?.ToString() };
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => listView.TapItem(group)) });
        }
    }

    /// <summary>
    /// The handle inside an item template from which the item is dragged.
    /// </summary>
    public class DragIndicatorView : ContentView
    {
        public static readonly BindableProperty ListViewProperty = BindableProperty.Create(nameof(ListView), typeof(SfListView), typeof(DragIndicatorView));

        public SfListView ListView { get => (SfListView)GetValue(ListViewProperty); set => SetValue(ListViewProperty, value); }
    }

    public class AutoScroller
    {
        public bool AllowOutsideScroll { get; set; }
    }

    public abstract class LayoutBase : BindableObject
    {
    }

    public class GridLayout : LayoutBase
    {
        public static readonly BindableProperty SpanCountProperty = BindableProperty.Create(nameof(SpanCount), typeof(int), typeof(GridLayout), 1);

        public int SpanCount { get => (int)GetValue(SpanCountProperty); set => SetValue(SpanCountProperty, value); }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(ItemType itemType, object itemData)
        {
            ItemType = itemType;
            ItemData = itemData;
        }

        public ItemType ItemType { get; }
        public object ItemData { get; }
        public bool Handled { get; set; }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }
        public IList<object> RemovedItems { get; }
    }

    public class ItemDraggingEventArgs : EventArgs
    {
        public ItemDraggingEventArgs(DragAction action, object itemData, int oldIndex, int newIndex, Rectangle bounds)
        {
            Action = action;
            ItemData = itemData;
            OldIndex = oldIndex;
            NewIndex = newIndex;
            Bounds = bounds;
        }

        public DragAction Action { get; }
        public object ItemData { get; }
        public int OldIndex { get; }
        public int NewIndex { get; }
        public Rectangle Bounds { get; }
        public bool Cancel { get; set; }
    }

    public class ListViewLoadedEventArgs : EventArgs
    {
    }

    public class GroupExpandCollapseChangedEventArgs : EventArgs
    {
        public GroupExpandCollapseChangedEventArgs(IList<GroupResult> groups)
        {
            Groups = groups;
        }

        public IList<GroupResult> Groups { get; }
    }
}

namespace Syncfusion.ListView.XForms.Control.Helpers
{
    public static class SfListViewHelper
    {
        public static VisualContainer GetVisualContainer(SfListView listView) => listView.Container;
    }
}

namespace Syncfusion.SfListView.XForms
{
    // The callers import this namespace and use nothing from it; this keeps it declared.
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.ListView
{
    // The callers import this namespace and use nothing from it; this keeps it declared.
    internal static class NamespaceMarker
    {
    }
}
