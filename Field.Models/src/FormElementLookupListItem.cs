/*
 * Holds one choice of a lookup list together with the name, id and ETag of the list it came from.
 * Each setter compares the new value with the stored one and calls PropertyUpdated only on a real
 * change, so assigning the same value raises nothing. Equality and hashing use just Description
 * and LookupListId, so two items that differ only in Name, Active, LookupListName or
 * LookupListETag count as the same.
 */
using SQLite;
using System;

namespace Field.Models
{
    public class FormElementLookupListItem : ModelBase, IEquatable<FormElementLookupListItem>
    {
        public const string TableName = "FormElementLookupListItem";

        string _name;
        public String Name
        {
            get => _name;
            set
            {
                // Ordinal comparison is case-sensitive, so changing "Yes" to "yes" counts as a
                // change and is reported, while null to null returns early.
                if (String.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                PropertyUpdated(nameof(Name));
            }
        }

        string _description;
        public String Description
        {
            get => _description;
            set
            {
                if (String.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                PropertyUpdated(nameof(Description));
            }
        }

        bool _active;
        public bool Active
        {
            get => _active;
            set
            {
                if (_active == value) return;
                _active = value;
                PropertyUpdated(nameof(Active));
            }
        }

        string _lookupListName;
        public string LookupListName
        {
            get => _lookupListName;
            set
            {
                if (String.Equals(_lookupListName, value, StringComparison.Ordinal)) return;
                _lookupListName = value;
                PropertyUpdated(nameof(LookupListName));
            }
        }

        Guid _lookupListId;
        public Guid LookupListId
        {
            get => _lookupListId;
            set
            {
                if (_lookupListId == value) return;
                _lookupListId = value;
                PropertyUpdated(nameof(LookupListId));
            }
        }

        string _lookupListETag;
        public string LookupListETag
        {
            get => _lookupListETag;
            set
            {
                if (String.Equals(_lookupListETag, value, StringComparison.Ordinal)) return;
                _lookupListETag = value;
                PropertyUpdated(nameof(LookupListETag));
            }
        }

        #region Equality

        public bool Equals(FormElementLookupListItem other)
        {
            // Name, Active, LookupListName and LookupListETag are ignored, so an item whose ETag
            // changed still matches its older copy.
            if (other == null) return false;
            return Description == other.Description && this.LookupListId == other.LookupListId;
        }

        public override bool Equals(object obj)
        {
            var fli = obj as FormElementLookupListItem;
            if (fli == null) return false;

            return Equals(fli);
        }

        public override int GetHashCode()
        {
            // Built from the same two fields Equals compares, so equal items share a hash; a null
            // Description adds 0, leaving just the id's hash.
            return LookupListId.GetHashCode() + (Description?.GetHashCode() ?? 0);
        }

        #endregion // Equality
    }
}
