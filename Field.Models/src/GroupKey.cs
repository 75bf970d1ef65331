/*
 * Pairs a display label with a sort order for use as a grouping key. Equality and hashing look
 * only at Label, so keys "A"/1 and "A"/2 are equal and hash alike, while SortOrder is just carried
 * along.
 */
using System;

namespace Field.Models
{
    public class GroupKey : IEquatable<GroupKey>
    {
        public GroupKey(string label, int sortOrder)
        {
            Label = label;
            SortOrder = sortOrder;
        }

        public string Label { get; set; }
        public int SortOrder { get; set; }

        public override string ToString()
        {
            return Label;
        }

        public bool Equals(GroupKey other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Label, other.Label);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The object overload also requires the exact same runtime type, which the typed
            // overload does not check.
            if (obj.GetType() != GetType()) return false;
            return Equals((GroupKey)obj);
        }

        public override int GetHashCode()
        {
            return (Label != null ? Label.GetHashCode() : 0) * 397;
        }
    }
}
