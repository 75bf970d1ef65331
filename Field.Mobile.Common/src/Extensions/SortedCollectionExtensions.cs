using System;
using System.Collections.ObjectModel;

namespace Field.Mobile.Common.Extensions
{
    public static class SortedCollectionExtensions
    {
        /// <summary>
        /// Inserts the item before the first item that sorts after it, so a sorted list stays
        /// sorted.
        /// </summary>
        public static void AddSorted<T>(this ObservableCollection<T> collection, T item) where T : IComparable<T>
        {
            var index = 0;
            while (index < collection.Count && collection[index].CompareTo(item) <= 0)
            {
                index++;
            }

            collection.Insert(index, item);
        }
    }
}
