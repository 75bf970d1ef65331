// Stands in for the Syncfusion.DataSource.Portable package, which is not served here: a small
// working replacement written from this app's callers (filter, sort and group a list's items).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Syncfusion.DataSource
{
    public enum ListSortDirection
    {
        Ascending,
        Descending
    }

    public enum LiveDataUpdateMode
    {
        Default,
        AllowDataShaping
    }

    /// <summary>
    /// A comparer that is told the direction of the sort descriptor that uses it.
    /// </summary>
    public interface ISortDirection
    {
        ListSortDirection SortDirection { get; set; }
    }

    public class GroupDescriptor
    {
        public GroupDescriptor()
        {
        }

        public GroupDescriptor(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        /// <summary>
        /// Gives an item's group key; when null the key is the value at PropertyName.
        /// </summary>
        public Func<object, object> KeySelector { get; set; }

        /// <summary>
        /// Orders the groups; when null they keep the order in which their first item appears.
        /// </summary>
        public IComparer<GroupResult> Comparer { get; set; }
    }

    public class SortDescriptor
    {
        public string PropertyName { get; set; }

        public ListSortDirection Direction { get; set; }

        /// <summary>
        /// Compares whole items; when null the values at PropertyName are compared.
        /// </summary>
        public IComparer<object> Comparer { get; set; }
    }

    public class GroupResult : INotifyPropertyChanged
    {
        bool isExpand = true;

        internal GroupResult(object key)
        {
            Key = key;
        }

        public object Key { get; }

        internal List<object> Items { get; } = new List<object>();

        public bool IsExpand
        {
            get => isExpand;
            set
            {
                if (isExpand == value)
                    return;
                isExpand = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpand)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Keeps the items of Source that pass Filter, sorted by SortDescriptors and grouped by the
    /// first of GroupDescriptors. It rebuilds when Source, its collection or the descriptors
    /// change and on Refresh/RefreshFilter, and then raises PropertyChanged for DisplayItems.
    /// </summary>
    public class DataSource : INotifyPropertyChanged
    {
        IEnumerable source;
        List<object> items = new List<object>();
        List<GroupResult> groups = new List<GroupResult>();
        readonly List<INotifyPropertyChanged> watchedItems = new List<INotifyPropertyChanged>();

        public DataSource()
        {
            GroupDescriptors.CollectionChanged += (sender, e) => Refresh();
            SortDescriptors.CollectionChanged += (sender, e) => Refresh();
        }

        public IEnumerable Source
        {
            get => source;
            set
            {
                if (source is INotifyCollectionChanged oldCollection)
                    oldCollection.CollectionChanged -= OnSourceCollectionChanged;
                source = value;
                if (source is INotifyCollectionChanged newCollection)
                    newCollection.CollectionChanged += OnSourceCollectionChanged;
                Refresh();
            }
        }

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();

        public ObservableCollection<SortDescriptor> SortDescriptors { get; } = new ObservableCollection<SortDescriptor>();

        /// <summary>
        /// Applied by the next Refresh or RefreshFilter, not when set.
        /// </summary>
        public Predicate<object> Filter { get; set; }

        /// <summary>
        /// AllowDataShaping re-sorts and regroups when an item changes a property that a
        /// descriptor names.
        /// </summary>
        public LiveDataUpdateMode LiveDataUpdateMode { get; set; }

        /// <summary>
        /// The items that pass the filter, in sorted order.
        /// </summary>
        public IList<object> Items => items.AsReadOnly();

        public IList<GroupResult> Groups => groups.AsReadOnly();

        /// <summary>
        /// What a list shows: each group followed by its items while it is expanded, or the
        /// items alone when nothing is grouped.
        /// </summary>
        public IList<object> DisplayItems
        {
            get
            {
                if (GroupDescriptors.Count == 0)
                    return items.AsReadOnly();
                var display = new List<object>();
                foreach (var group in groups)
                {
                    display.Add(group);
                    if (group.IsExpand)
                        display.AddRange(group.Items);
                }
                return display;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RefreshFilter() => Refresh();

        public void Refresh()
        {
            foreach (var watched in watchedItems)
                watched.PropertyChanged -= OnItemPropertyChanged;
            watchedItems.Clear();

            var all = source?.Cast<object>().ToList() ?? new List<object>();
            if (LiveDataUpdateMode == LiveDataUpdateMode.AllowDataShaping)
            {
                watchedItems.AddRange(all.OfType<INotifyPropertyChanged>());
                foreach (var watched in watchedItems)
                    watched.PropertyChanged += OnItemPropertyChanged;
            }

            var filter = Filter;
            var passing = filter == null ? all : all.Where(item => filter(item));
            // OrderBy is stable, so items that compare equal keep their source order.
            items = SortDescriptors.Count == 0 ? passing.ToList() : passing.OrderBy(item => item, Comparer<object>.Create(CompareItems)).ToList();

            var oldGroups = groups;
            groups = new List<GroupResult>();
            var descriptor = GroupDescriptors.FirstOrDefault();
            if (descriptor != null)
            {
                foreach (var item in items)
                {
                    var key = descriptor.KeySelector != null ? descriptor.KeySelector(item) : GetValue(item, descriptor.PropertyName);
                    var group = groups.FirstOrDefault(g => Equals(g.Key, key));
                    if (group == null)
                    {
                        // A group that existed before keeps its expanded or collapsed state.
                        group = new GroupResult(key) { IsExpand = oldGroups.FirstOrDefault(g => Equals(g.Key, key))?.IsExpand ?? true };
                        groups.Add(group);
                    }
                    group.Items.Add(item);
                }
                if (descriptor.Comparer != null)
                    groups = groups.OrderBy(group => group, descriptor.Comparer).ToList();
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayItems)));
        }

        int CompareItems(object x, object y)
        {
            foreach (var descriptor in SortDescriptors)
            {
                int result;
                if (descriptor.Comparer is ISortDirection directed)
                {
                    // This comparer applies the direction itself.
                    directed.SortDirection = descriptor.Direction;
                    result = descriptor.Comparer.Compare(x, y);
                }
                else
                {
                    result = descriptor.Comparer != null
                        ? descriptor.Comparer.Compare(x, y)
                        : Comparer<object>.Default.Compare(GetValue(x, descriptor.PropertyName), GetValue(y, descriptor.PropertyName));
                    if (descriptor.Direction == ListSortDirection.Descending)
                        result = -result;
                }
                if (result != 0)
                    return result;
            }
            return 0;
        }

        /// <summary>
        /// Reads a property path such as "Drawing.SheetNumber"; a missing step gives null.
        /// </summary>
        static object GetValue(object item, string propertyPath)
        {
            if (string.IsNullOrEmpty(propertyPath))
                return item;
            foreach (var name in propertyPath.Split('.'))
                item = item?.GetType().GetRuntimeProperty(name)?.GetValue(item);
            return item;
        }

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var named = GroupDescriptors.Select(d => d.PropertyName).Concat(SortDescriptors.Select(d => d.PropertyName));
            if (named.Any(path => path != null && path.Split('.')[0] == e.PropertyName))
                Refresh();
        }
    }
}

namespace Syncfusion.DataSource.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}

namespace Syncfusion.DataSource.Interfaces
{
    // The callers import this namespace and use nothing from it; this keeps it declared.
    internal static class NamespaceMarker
    {
    }
}
