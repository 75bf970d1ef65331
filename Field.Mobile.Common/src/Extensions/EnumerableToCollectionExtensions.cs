using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Field.Mobile.Common.Extensions
{
    public static class EnumerableToCollectionExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }

        public static ObservableRangeCollection<T> ToObservableRangeCollection<T>(this IEnumerable<T> items)
        {
            var collection = new ObservableRangeCollection<T>();
            collection.AddRange(items);
            return collection;
        }

        /// <summary>
        /// Adds the items that the collection does not hold yet, by the comparer; an item that
        /// comes twice in the items is added once.
        /// </summary>
        public static void AddRangeIgnoringDuplicates<T>(this ICollection<T> collection, IEnumerable<T> items, IEqualityComparer<T> comparer)
        {
            foreach (var item in items.Where(x => !collection.Contains(x, comparer)).Distinct(comparer).ToList())
            {
                collection.Add(item);
            }
        }
    }
}
