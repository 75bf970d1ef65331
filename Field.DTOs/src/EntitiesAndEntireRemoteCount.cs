/*
 * Pairs a list of entities with a separate total count, so a subset can travel with a remote total
 * that may exceed Entities.Count.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class EntitiesAndEntireRemoteCount<T>
    {
        public List<T> Entities { get; set; }
        public int EntireRemoteCount { get; set; }

        public EntitiesAndEntireRemoteCount(List<T> entities, int entireRemoteCount)
        {
            Entities = entities;
            EntireRemoteCount = entireRemoteCount;
        }
    }
}
