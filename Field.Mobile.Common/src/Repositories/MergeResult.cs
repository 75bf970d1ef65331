/*
 * Collects a merge outcome: lists of deleted, updated and created items, each initialised empty so
 * callers can add to them directly, plus a message and an error flag.
 */
using System.Collections.Generic;

namespace Field.Mobile.Common.Repositories
{
    public class MergeResult<T>
    {
        public List<T> DeletedItems { get; set; } = new List<T>();
        public List<T> UpdatedItems { get; set; } = new List<T>();
        public List<T> CreatedItems { get; set; } = new List<T>();
        public string MergeMessage { get; set; }
        public bool HasError { get; set; } = false;
    }
}
