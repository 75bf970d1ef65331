using System.Collections.Generic;

namespace Field.Models.PullQueryParams
{
    /// <summary>
    /// One page of a local query together with the count of every row the query matches, so a
    /// list can show a page and know how many rows there are in all.
    /// </summary>
    public class PagedEntitiesAndEntireQueryCount<T>
    {
        public List<T> PagedEntities { get; }
        public int EntireCount { get; }

        public PagedEntitiesAndEntireQueryCount(List<T> pagedEntities, int entireCount)
        {
            PagedEntities = pagedEntities;
            EntireCount = entireCount;
        }
    }
}
