using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Refractored.XamForms.PullToRefresh;
using SlideOverKit;
using Syncfusion.ListView.XForms;
using Syncfusion.SfPullToRefresh.XForms;
using SelectionMode = Xamarin.Forms.SelectionMode;
using Xamarin.Forms;

namespace Field.Host
{
    /// <summary>
    /// One thing on the screen: a label, a button, an entry, a list row, a place to tap ...
    /// Texts are what it shows; labels inside a row or a tappable view are shown on its line.
    /// Index (printed @N) names it while its page lives; Covered, when a view drawn later lies
    /// over it.
    /// </summary>
    public sealed class ScreenItem
    {
        public int Index;
        public bool Covered;
        public string Kind;
        public string AutomationId;
        public List<string> Texts = new List<string>();
        public string Hint;
        public string State;
        public int Depth;
        public ScreenItem Parent;
        public Action Tap;
        public Action<string> Type;

        public override string ToString()
        {
            var line = new StringBuilder(new string(' ', 2 * Depth));
            if (Index > 0 && Screen.PrintsIndexes)
            {
                line.Append('@').Append(Index).Append(' ');
            }
            line.Append(Kind);
            if (!string.IsNullOrEmpty(AutomationId))
            {
                line.Append(" #").Append(AutomationId);
            }
            if (Texts.Count > 0)
            {
                line.Append(' ').Append(string.Join(" | ", Texts.Select(text => "\"" + text + "\"")));
            }
            if (!string.IsNullOrEmpty(Hint))
            {
                line.Append(" (").Append(Hint).Append(')');
            }
            if (!string.IsNullOrEmpty(State))
            {
                line.Append(" [").Append(State).Append(']');
            }
            if (Covered && Screen.PrintsIndexes)
            {
                line.Append(" [covered]");
            }
            return line.ToString();
        }
    }

    /// <summary>
    /// What the phone shows: the page on top (following navigation, modal, tabbed, carousel and
    /// flyout pages to the page in view), its toolbar, what its content shows, and an open alert.
    /// </summary>
    public sealed class Screen
    {
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> rowViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static readonly ConditionalWeakTable<CarouselView, object> followed = new ConditionalWeakTable<CarouselView, object>();
        // The indexes given on each page on top, by the place of what they name on the page (the
        // page's chrome by itself), so that a control keeps its index while its page lives, and a
        // list row while the list keeps its place, however often the views are made anew.
        static readonly ConditionalWeakTable<Page, Dictionary<object, int>> pageIndexes = new ConditionalWeakTable<Page, Dictionary<object, int>>();
        Dictionary<object, int> indexes = new Dictionary<object, int>();
        bool numbering;
        string path;
        int covered;

        /// <summary>
        /// The pages in view, from the main page (or the top modal page) to the page on top.
        /// </summary>
        public List<Page> Pages { get; } = new List<Page>();

        public List<ScreenItem> Items { get; } = new List<ScreenItem>();

        public Dialog Dialog { get; private set; }

        /// <summary>
        /// What a finger's pull does to the first list on the page that can be pulled to refresh; null when none can.
        /// </summary>
        public Action Refresh { get; private set; }

        public bool CanGoBack { get; private set; }

        public Page Page => Pages.LastOrDefault();

        /// <summary>
        /// Whether the printed page shows each item's index (@N) and what is covered, as the host's
        /// console does; the tests read the page as it was printed before indexes.
        /// </summary>
        public static bool PrintsIndexes { get; set; }

        /// <summary>
        /// Reads the screen as the phone draws it; as the platform does for what it draws, the
        /// pages in view are marked platform-enabled (a page's alerts wait for that) and web views
        /// load their source. New indexes are given only where numbering is asked (what the user
        /// is shown), not while the app is still at work, so a page settles to the same ones.
        /// </summary>
        public static Screen Read(Application application, bool numbering = true)
        {
            var screen = new Screen { numbering = numbering };
            var root = application?.MainPage;
            var modal = root?.Navigation.ModalStack.LastOrDefault();
            screen.CanGoBack = modal != null;
            for (var page = modal ?? root; page != null; page = InView(page))
            {
                page.IsPlatformEnabled = true;
                screen.Pages.Add(page);
            }
            if (screen.Page != null)
            {
                screen.indexes = pageIndexes.GetOrCreateValue(screen.Page);
            }
            foreach (var page in screen.Pages)
            {
                screen.AddChrome(page);
            }
            // SlideOverKit draws a shown slide menu over its page (the menu is no child of the
            // page): while it is open, the menu is what the phone shows and takes the taps.
            var slideMenu = (screen.Page as MenuContainerPage)?.SlideMenu;
            if (slideMenu?.IsVisible == true)
            {
                screen.path = "menu";
                screen.Walk(slideMenu, screen.Add(null, "slide menu", slideMenu, null, "open"));
            }
            else if (screen.Page != null)
            {
                screen.path = string.Empty;
                screen.Walk(screen.Page, null);
            }
            // An alert is over a snackbar.
            screen.Dialog = HostPlatform.Dialogs.FirstOrDefault(dialog => !dialog.IsSnackbar) ?? HostPlatform.Dialogs.FirstOrDefault();
            return screen;
        }

        static Page InView(Page page)
        {
            switch (page)
            {
                case FlyoutPage flyout:
                    return flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                case IPageContainer<Page> container:
                    return container.CurrentPage;
                default:
                    return null;
            }
        }

        void AddChrome(Page page)
        {
            switch (page)
            {
                case NavigationPage navigation:
                    CanGoBack |= navigation.Navigation.NavigationStack.Count > 1;
                    break;
                case FlyoutPage flyout:
                    Add(null, "menu", flyout, null, flyout.IsPresented ? "open" : "closed", () => flyout.IsPresented = !flyout.IsPresented).Texts.Add("menu");
                    break;
                case MultiPage<Page> tabs:
                    foreach (var child in tabs.Children)
                    {
                        Add(null, "tab", child, child.Title, child == tabs.CurrentPage ? "current" : null, () => tabs.CurrentPage = child);
                    }
                    break;
            }
            foreach (var toolbarItem in page.ToolbarItems)
            {
                Add(null, "toolbar", toolbarItem, toolbarItem.Text, toolbarItem.IsEnabled ? null : "disabled", ((IMenuItemController)toolbarItem).Activate);
            }
        }

        ScreenItem Add(ScreenItem parent, string kind, Element element, string text, string state = null, Action tap = null, Action<string> type = null)
        {
            var item = new ScreenItem { Kind = kind, AutomationId = element?.AutomationId, State = state, Parent = parent, Depth = parent == null ? 0 : parent.Depth + 1, Tap = tap, Type = type, Covered = covered > 0 };
            var key = path == null ? element : (object)(path + " " + kind);
            if (key != null)
            {
                item.Index = indexes.TryGetValue(key, out var index) ? index : numbering ? indexes[key] = indexes.Count + 1 : 0;
            }
            if (!string.IsNullOrEmpty(text))
            {
                item.Texts.Add(text);
            }
            Items.Add(item);
            return item;
        }

        // Walks (or adds) at the next step of the path that names a place on the page.
        void At(object step, Action action)
        {
            var outer = path;
            path = outer + "/" + step;
            action();
            path = outer;
        }

        void Walk(Element element, ScreenItem container)
        {
            var visual = element as VisualElement;
            if (visual != null && !visual.IsVisible)
            {
                WatchWebViews(element);
                return;
            }
            var disabled = visual != null && !visual.IsEnabled ? "disabled" : null;
            Refresh = Refresh ?? Pull(element);
            ScreenItem item = null;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrEmpty(text) && (container == null || HasTaps(label)))
                    {
                        item = Add(container, "label", label, text, disabled, HasTaps(label) ? SendTaps(label) : null);
                    }
                    else if (!string.IsNullOrEmpty(text))
                    {
                        container.Texts.Add(text);
                    }
                    break;
                case Button button:
                    item = Add(container, "button", button, button.Text, disabled, Enabled(button, ((IButtonController)button).SendClicked));
                    break;
                case ImageButton imageButton:
                    item = Add(container, "button", imageButton, (imageButton.Source as FileImageSource)?.File, disabled, Enabled(imageButton, ((IButtonController)imageButton).SendClicked));
                    break;
                case Entry entry:
                    item = Add(container, "entry", entry, entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? new string('*', entry.Text.Length) : entry.Text ?? string.Empty, disabled, null, text =>
                    {
                        entry.Text = text;
                        entry.SendCompleted();
                    });
                    item.Hint = entry.Placeholder;
                    break;
                case Editor editor:
                    item = Add(container, "editor", editor, editor.Text ?? string.Empty, disabled, null, text => editor.Text = text);
                    item.Hint = editor.Placeholder;
                    break;
                case SearchBar searchBar:
                    item = Add(container, "search", searchBar, searchBar.Text ?? string.Empty, disabled, null, text =>
                    {
                        searchBar.Text = text;
                        searchBar.OnSearchButtonPressed();
                    });
                    item.Hint = searchBar.Placeholder;
                    break;
                case Switch toggle:
                    item = Add(container, "switch", toggle, null, toggle.IsToggled ? "on" : "off", Enabled(toggle, () => toggle.IsToggled = !toggle.IsToggled));
                    break;
                case CheckBox checkBox:
                    item = Add(container, "checkbox", checkBox, null, checkBox.IsChecked ? "checked" : "unchecked", Enabled(checkBox, () => checkBox.IsChecked = !checkBox.IsChecked));
                    break;
                case Picker picker:
                    item = Add(container, "picker", picker, picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : string.Empty,
                        string.Join(", ", picker.Items), null, text => picker.SelectedIndex = picker.Items.ToList().FindIndex(choice => string.Equals(choice, text, StringComparison.OrdinalIgnoreCase)));
                    item.Hint = picker.Title;
                    break;
                case DatePicker datePicker:
                    item = Add(container, "date", datePicker, datePicker.Date.ToString(datePicker.Format, CultureInfo.CurrentCulture), disabled, null, text => datePicker.Date = DateTime.Parse(text, CultureInfo.CurrentCulture));
                    break;
                case TimePicker timePicker:
                    item = Add(container, "time", timePicker, DateTime.Today.Add(timePicker.Time).ToString(timePicker.Format, CultureInfo.CurrentCulture), disabled, null, text => timePicker.Time = TimeSpan.Parse(text, CultureInfo.CurrentCulture));
                    break;
                case Image image when !string.IsNullOrEmpty(image.AutomationId):
                    // A thumbnail shows no text: its AutomationId is how a tap reaches its cell.
                    item = Add(container, "image", image, null);
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        item = Add(container, "busy", indicator, null);
                    }
                    break;
                case WebView webView:
                    WebViewLoader.Watch(webView);
                    item = Add(container, "web", webView, WebViewLoader.Shown(webView), null, null, WebViewLoader.Typing(webView));
                    break;
                case ListView listView:
                    ListRows(listView, Add(container, "list", listView, null));
                    return;
                case SfListView sfListView:
                    item = Add(container, "list", sfListView, null);
                    break;
                case CarouselView carousel:
                    Follow(carousel);
                    ItemRows(carousel, Add(container, "carousel", carousel, null, carousel.Position.ToString(CultureInfo.InvariantCulture), null, text => Swipe(carousel, text)));
                    return;
                case ItemsView itemsView:
                    ItemRows(itemsView, Add(container, "list", itemsView, null));
                    return;
            }
            if (item != null && item.Kind != "button" && element is View gestured && HasTaps(gestured))
            {
                // A control with a tap gesture (a checkbox its page toggles) gets the gesture.
                item.Tap = SendTaps(gestured);
            }
            if (item == null && element is View view && HasTaps(view))
            {
                // SfListView's rows are views that take a tap.
                var kind = view is ListViewItem ? "row" : view is GroupHeaderItem ? "group" : "tap";
                item = overlays.TryGetValue(view, out var over) ? over : Add(container, kind, view, null, disabled, SendTaps(view));
                if (view is ListViewItem row && string.IsNullOrEmpty(item.AutomationId))
                {
                    item.AutomationId = row.Content?.AutomationId;
                }
            }
            var children = ((IElementController)element).LogicalChildren.ToList();
            for (var step = 0; step < children.Count; step++)
            {
                var child = children[step];
                // In a grid, a later child that takes taps lies over the earlier children in its
                // cells: as on a phone, a tap on what they show reaches it.
                var overlay = element is Grid && child is View under
                    ? children.Skip(children.IndexOf(child) + 1).OfType<View>().LastOrDefault(above => above.IsVisible && HasTaps(above) && Covers(above, under))
                    : null;
                var parent = item ?? container;
                if (overlay != null)
                {
                    At(children.IndexOf(overlay), () => parent = Overlay(overlay, parent));
                }
                // A later layout (or view that takes taps) filling the cells of a child lies over it
                // and takes the touches there: what the child shows is covered.
                var hidden = element is Grid && child is View below && children.Skip(step + 1).OfType<View>()
                    .Any(above => above.IsVisible && !above.InputTransparent && (above is Layout || HasTaps(above)) && Fills(above) && Covers(above, below));
                covered += hidden ? 1 : 0;
                At(step, () => Walk(child, parent));
                covered -= hidden ? 1 : 0;
            }
        }

        readonly Dictionary<View, ScreenItem> overlays = new Dictionary<View, ScreenItem>();

        ScreenItem Overlay(View view, ScreenItem container)
        {
            if (!overlays.TryGetValue(view, out var item))
            {
                item = overlays[view] = Add(container, "tap", view, null, view.IsEnabled ? null : "disabled", SendTaps(view));
            }
            return item;
        }

        static bool Fills(View view) => view.HorizontalOptions.Alignment == LayoutAlignment.Fill && view.VerticalOptions.Alignment == LayoutAlignment.Fill;

        static bool Covers(View over, View under) =>
            Grid.GetRow(over) <= Grid.GetRow(under) && Grid.GetRow(under) + Grid.GetRowSpan(under) <= Grid.GetRow(over) + Grid.GetRowSpan(over)
            && Grid.GetColumn(over) <= Grid.GetColumn(under) && Grid.GetColumn(under) + Grid.GetColumnSpan(under) <= Grid.GetColumn(over) + Grid.GetColumnSpan(over);

        // A phone's web view loads its source whether it is shown or not.
        static void WatchWebViews(Element element)
        {
            if (element is WebView webView)
            {
                WebViewLoader.Watch(webView);
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                WatchWebViews(child);
            }
        }

        // What a finger's pull does to a pull-to-refresh control where pulling is on: the list's
        // renderer begins its refresh, a refresh view or layout is set refreshing and runs its command.
        static Action Pull(Element element)
        {
            switch (element)
            {
                case ListView listView when listView.IsPullToRefreshEnabled && listView.IsEnabled:
                    return listView.BeginRefresh;
                case RefreshView refreshView when refreshView.IsEnabled:
                    return () => refreshView.IsRefreshing = true;
                case PullToRefreshLayout layout when layout.IsPullToRefreshEnabled && layout.IsEnabled:
                    return () =>
                    {
                        layout.IsRefreshing = true;
                        if (layout.RefreshCommand?.CanExecute(null) == true)
                        {
                            layout.RefreshCommand.Execute(null);
                        }
                    };
                case SfPullToRefresh pullToRefresh when pullToRefresh.IsEnabled:
                    return pullToRefresh.Pull;
                default:
                    return null;
            }
        }

        static bool HasTaps(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static Action SendTaps(View view) => Enabled(view, () =>
        {
            foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                recognizer.SendTapped(view);
            }
        });

        static Action Enabled(VisualElement element, Action tap) => () =>
        {
            if (element.IsEnabled)
            {
                tap();
            }
            else
            {
                Console.WriteLine("(not enabled)");
            }
        };

        // ListView's rows are its cells, made by the list from its templates; a tap is a row tap.
        void ListRows(ListView listView, ScreenItem list)
        {
            foreach (var child in ((IElementController)listView).LogicalChildren)
            {
                At("h" + ((IElementController)listView).LogicalChildren.IndexOf(child), () => Walk(child, list));
            }
            HostPlatform.MainThread.Reading = true;
            try
            {
                ListCells(listView, list);
            }
            finally
            {
                HostPlatform.MainThread.Reading = false;
            }
        }

        void ListCells(ListView listView, ScreenItem list)
        {
            var templatedItems = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            if (!listView.IsGroupingEnabled)
            {
                for (var index = 0; index < templatedItems.Count; index++)
                {
                    var cell = templatedItems[index];
                    var row = index;
                    At(row, () => Row(list, "row", cell, () => listView.NotifyRowTapped(row, cell)));
                }
                return;
            }
            for (var groupIndex = 0; groupIndex < templatedItems.Count; groupIndex++)
            {
                var group = templatedItems.GetGroup(groupIndex);
                var section = groupIndex;
                At(section, () =>
                {
                    var header = Row(list, "group", group.HeaderContent, null);
                    for (var index = 0; index < group.Count; index++)
                    {
                        var cell = group[index];
                        var row = index;
                        At(row, () => Row(header, "row", cell, () => listView.NotifyRowTapped(section, row, cell)));
                    }
                });
            }
        }

        ScreenItem Row(ScreenItem parent, string kind, Cell cell, Action tap)
        {
            var row = Add(parent, kind, cell, null, cell != null && !cell.IsEnabled ? "disabled" : null, tap);
            switch (cell)
            {
                case TextCell textCell:
                    row.Texts.AddRange(new[] { textCell.Text, textCell.Detail }.Where(text => !string.IsNullOrEmpty(text)));
                    break;
                case SwitchCell switchCell:
                    row.Texts.Add(switchCell.Text);
                    row.State = switchCell.On ? "on" : "off";
                    row.Tap = () => switchCell.On = !switchCell.On;
                    break;
                case EntryCell entryCell:
                    row.Texts.AddRange(new[] { entryCell.Label, entryCell.Text ?? string.Empty });
                    row.Hint = entryCell.Placeholder;
                    row.Type = text => entryCell.Text = text;
                    break;
                case ViewCell viewCell when viewCell.View != null:
                    if (string.IsNullOrEmpty(row.AutomationId))
                    {
                        row.AutomationId = viewCell.View.AutomationId;
                    }
                    At("v", () => Walk(viewCell.View, row));
                    break;
            }
            return row;
        }

        // CollectionView and CarouselView: each item is shown as its template renders it (a
        // carousel shows its current item); a tap selects it where the view lets items be selected.
        // As a carousel's renderer does: the current item and the position follow each other (a
        // swipe, here typing a position, moves both), and the item at the position is current; an
        // item inserted before the current item moves the position with it.
        static void Follow(CarouselView carousel)
        {
            var items = carousel.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (!followed.TryGetValue(carousel, out _))
            {
                followed.Add(carousel, carousel);
                NotifyCollectionChangedEventHandler inserted = (sender, e) =>
                {
                    var current = carousel.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
                    if (e.Action == NotifyCollectionChangedAction.Add && current.IndexOf(carousel.CurrentItem) > carousel.Position)
                    {
                        carousel.Position = current.IndexOf(carousel.CurrentItem);
                    }
                };
                if (carousel.ItemsSource is INotifyCollectionChanged source)
                {
                    source.CollectionChanged += inserted;
                }
                carousel.PropertyChanged += (sender, e) =>
                {
                    var current = carousel.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
                    if (e.PropertyName == CarouselView.CurrentItemProperty.PropertyName && current.IndexOf(carousel.CurrentItem) >= 0)
                    {
                        carousel.Position = current.IndexOf(carousel.CurrentItem);
                    }
                    else if (e.PropertyName == CarouselView.PositionProperty.PropertyName && carousel.Position >= 0 && carousel.Position < current.Count)
                    {
                        carousel.CurrentItem = current[carousel.Position];
                    }
                    else if (e.PropertyName == ItemsView.ItemsSourceProperty.PropertyName && carousel.ItemsSource is INotifyCollectionChanged changing)
                    {
                        changing.CollectionChanged += inserted;
                    }
                };
            }
            if (items.Count > 0 && items.IndexOf(carousel.CurrentItem) < 0)
            {
                carousel.CurrentItem = items[Math.Max(0, Math.Min(carousel.Position, items.Count - 1))];
            }
        }

        // A swipe reaches a neighbour: typing a position moves the carousel one place towards it.
        static void Swipe(CarouselView carousel, string text)
        {
            var last = (carousel.ItemsSource?.Cast<object>().Count() ?? 0) - 1;
            carousel.Position += Math.Sign(Math.Max(0, Math.Min(int.Parse(text, CultureInfo.InvariantCulture), last)) - carousel.Position);
        }

        void ItemRows(ItemsView itemsView, ScreenItem list)
        {
            var all = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var source = all;
            if (itemsView is CarouselView carousel)
            {
                source = source.Where(data => Equals(data, carousel.CurrentItem)).Take(1).ToList();
            }
            if (source.Count == 0 && itemsView.EmptyView is string empty)
            {
                list.Texts.Add(empty);
            }
            var groupable = itemsView as GroupableItemsView;
            foreach (var data in source)
            {
                At(all.IndexOf(data), () =>
                {
                    if (groupable != null && groupable.IsGrouped)
                    {
                        var header = Add(list, "group", null, null);
                        At("v", () => Walk(RowView(itemsView, groupable.GroupHeaderTemplate, data), header));
                        var step = 0;
                        foreach (var member in (IEnumerable)data)
                        {
                            At(step++, () => ItemRow(itemsView, header, member));
                        }
                    }
                    else
                    {
                        ItemRow(itemsView, list, data);
                    }
                });
            }
        }

        void ItemRow(ItemsView itemsView, ScreenItem parent, object data)
        {
            var selectable = itemsView as SelectableItemsView;
            Action tap = null;
            if (selectable != null && selectable.SelectionMode == SelectionMode.Single)
            {
                tap = () => selectable.SelectedItem = data;
            }
            else if (selectable != null && selectable.SelectionMode == SelectionMode.Multiple)
            {
                tap = () =>
                {
                    if (!selectable.SelectedItems.Remove(data))
                    {
                        selectable.SelectedItems.Add(data);
                    }
                };
            }
            var view = RowView(itemsView, itemsView.ItemTemplate, data);
            var selected = selectable != null && (Equals(selectable.SelectedItem, data) || selectable.SelectedItems?.Contains(data) == true);
            var row = Add(parent, "row", view, null, selected ? "selected" : null, tap);
            At("v", () => Walk(view, row));
        }

        // The views made for a list's items are kept, so that what a tap changes in one stays.
        static View RowView(ItemsView itemsView, DataTemplate template, object data)
        {
            var views = rowViews.GetOrCreateValue(itemsView);
            var key = data ?? itemsView;
            if (!views.TryGetValue(key, out var view))
            {
                if (template is DataTemplateSelector selector)
                {
                    template = selector.SelectTemplate(data, itemsView);
                }
                view = template?.CreateContent() as View ?? new Label { Text = data?.ToString() };
                view.BindingContext = data;
                view.Parent = itemsView;
                views[key] = view;
            }
            else if (!ReferenceEquals(view.BindingContext, data))
            {
                // An equal item read anew (a reloaded list) shows its own values, as a platform list rebinds its rows.
                view.BindingContext = data;
            }
            return view;
        }

        /// <summary>
        /// The item that a tap (or typed text) reaches: the item whose index (@N) is the target,
        /// else the first item whose AutomationId is the target, else whose text, placeholder or
        /// title is the target (exactly, then in any case), or the nearest item around it that
        /// takes the tap; an item that is not covered before one that is. While an alert is open,
        /// only its buttons can be reached.
        /// </summary>
        public ScreenItem Find(string target, bool typing)
        {
            var matches = new Func<ScreenItem, bool>[]
            {
                item => item.Index > 0 && target == "@" + item.Index.ToString(CultureInfo.InvariantCulture),
                item => item.AutomationId == target,
                item => item.Texts.Contains(target) || item.Hint == target,
                item => item.Texts.Concat(new[] { item.Hint }).Any(text => string.Equals(text, target, StringComparison.OrdinalIgnoreCase)),
            };
            foreach (var match in matches)
            {
                foreach (var found in Items.Where(match).OrderBy(item => item.Covered))
                {
                    for (var item = found; item != null; item = item.Parent)
                    {
                        if (typing ? item.Type != null : item.Tap != null)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("== ").Append(Page?.Title ?? string.Empty).Append(" (").Append(Page?.GetType().Name ?? "no page").Append(")");
            if (CanGoBack)
            {
                text.Append(" [back]");
            }
            text.AppendLine();
            foreach (var item in Items)
            {
                text.AppendLine(item.ToString());
            }
            if (Dialog != null)
            {
                text.Append(Dialog.IsSnackbar ? "-- snackbar" : "-- alert");
                if (!string.IsNullOrEmpty(Dialog.Title))
                {
                    text.Append(" \"").Append(Dialog.Title).Append('"');
                }
                if (!string.IsNullOrEmpty(Dialog.Message))
                {
                    text.Append(": ").Append(Dialog.Message);
                }
                text.AppendLine();
                foreach (var button in Dialog.Buttons)
                {
                    text.Append("  button \"").Append(button).AppendLine("\"");
                }
            }
            return text.ToString();
        }
    }
}
