using System;
using System.Linq.Expressions;

namespace Field.Models.PullQueryParams
{
    /// <summary>
    /// Use this sparingly, very hard to test if your getting everything you want to the DB
    /// </summary>
     public class IgnorePropertyFromSqlQueryReflection : Attribute
    {
    }

    /// <summary>
    /// Paging, search, sort and filter settings for pulling T records a page at a time.
    /// </summary>
    public class PaginatedPullQueryParams<T>
    {
        /// <summary>
        /// Page size; Skip counts records already passed, so the third page of 20 is Top 20, Skip
        /// 40.
        /// </summary>
        public int Top { get; set; }

        public int Skip { get; set; }

        public string Search { get; set; }

        public SortOption Sort { get; set; }

        /// <summary>
        /// Direction for Sort; false means ascending.
        /// </summary>
        public bool IsDescendingingSort { get; set; }

        public T EntityFilter { get; set; }

        /// <summary>
        /// Discard all of the OS intensive and not database filter concern...
        /// </summary>
        public PaginatedPullQueryParams<T> GetShallowCloneWithOnlyFilterandSearch()
        {
            // Top, Skip, Sort and direction stay at their defaults (0, 0, default SortOption,
            // false) in the copy.
            var filterCopy = new PaginatedPullQueryParams<T>();

            // The filter object is shared, not copied; changing it through either instance shows
            // in both.
            filterCopy.EntityFilter = this.EntityFilter;
            filterCopy.Search = this.Search;

            return filterCopy;
        }
    }
}
