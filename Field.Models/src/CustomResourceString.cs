/*
 * Holds a custom string value for a resource and maps it to the table named by TableName through
 * the SQLite attributes. Each property setter returns early when the value is unchanged; otherwise
 * it stores the value and calls OnPropertyChanged from ModelBase. MapFromDto builds an instance
 * from a DTO by going through those same setters. Equality and hashing use only ParentResourceId,
 * PropertyName and CustomResourceType, so instances that differ only in key, locale, enterprise
 * ids or value compare equal.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// The custom resource string model.
    /// </summary>
    [Table(TableName)]
    public class CustomResourceString : ModelBase, IEquatable<CustomResourceString>
    {
        /// <summary>
        /// Kept as a const so the Table attribute above the class can take it as its argument.
        /// </summary>
        public const string TableName = "CustomResourceString";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int parentResourceId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string resourceKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string locale;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int enterpriseId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? globalEnterpriseId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string propertyName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customResourceType;

        public int ParentResourceId
        {
            get => parentResourceId;
            set
            {
                // This guard means assigning the current value again raises no change
                // notification.
                if (parentResourceId == value) return;
                parentResourceId = value;
                OnPropertyChanged(nameof(ParentResourceId));
            }
        }
        
        public string ResourceKey
        {
            get => resourceKey;
            set
            {
                // The comparison is ordinal, so a value that differs only in case counts as a
                // change: "en-US" to "en-us" notifies.
                if (string.Equals(resourceKey, value, StringComparison.Ordinal)) return;
                resourceKey = value;
                OnPropertyChanged(nameof(ResourceKey));
            }
        }

        public string Locale
        {
            get => locale;
            set
            {
                if (string.Equals(locale, value, StringComparison.Ordinal)) return;
                locale = value;
                OnPropertyChanged(nameof(Locale));
            }
        }

        public int EnterpriseId
        {
            get => enterpriseId;
            set
            {
                if (enterpriseId == value) return;
                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        public int? GlobalEnterpriseId
        {
            get => globalEnterpriseId;
            set
            {
                // Nullable.Equals treats two nulls as equal but null and 0 as different, so going
                // from null to 0 notifies. The check reads the property, which returns the same
                // backing field.
                if (Nullable.Equals(GlobalEnterpriseId, value)) return;
                globalEnterpriseId = value;
                OnPropertyChanged(nameof(GlobalEnterpriseId));
            }
        }

        public string PropertyName
        {
            get => propertyName;
            set
            {
                if (string.Equals(propertyName, value, StringComparison.Ordinal)) return;
                propertyName = value;
                OnPropertyChanged(nameof(PropertyName));
            }
        }

        public string CustomValue
        {
            get => customValue;
            set
            {
                if (string.Equals(customValue, value, StringComparison.Ordinal)) return;
                customValue = value;
                OnPropertyChanged(nameof(CustomValue));
            }
        }

        public string CustomResourceType
        {
            get => customResourceType;
            set
            {
                if (string.Equals(customResourceType, value, StringComparison.Ordinal)) return;
                customResourceType = value;
                OnPropertyChanged(nameof(CustomResourceType));
            }
        }

        /// <summary>
        /// Each initializer runs a setter on a fresh instance, so every DTO value that differs from
        /// the type's default raises OnPropertyChanged once.
        /// </summary>
        public static CustomResourceString MapFromDto(CustomResourceStringDto dto)
        {
            return new CustomResourceString
            {
                ParentResourceId = dto.ParentResourceId,
                ResourceKey = dto.ResourceKey,
                Locale = dto.Locale,
                EnterpriseId = dto.EnterpriseId,
                GlobalEnterpriseId = dto.GlobalEnterpriseId,
                PropertyName = dto.PropertyName,
                CustomValue = dto.CustomValue,
                CustomResourceType = dto.CustomResourceType
            };
        }

        public bool Equals(CustomResourceString other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Uses the same three members as GetHashCode, so equal instances also get equal
            // hashes. The static string.Equals compares ordinally and treats two nulls as equal.
            return ParentResourceId == other.ParentResourceId
                   && string.Equals(PropertyName, other.PropertyName)
                   && string.Equals(CustomResourceType, other.CustomResourceType);
        }

        public override bool Equals(object obj)
        {
            return obj is CustomResourceString other && Equals(other);
        }

        public override int GetHashCode()
        {
            // The unchecked block lets the multiply by 397 wrap around instead of throwing in a
            // checked build, and a null string adds 0. For example, with ParentResourceId 2 and
            // both strings null, the hash is 2*397 = 794, then 794*397 = 315218.
            unchecked
            {
                var hashCode = ParentResourceId;
                hashCode = (hashCode * 397) ^ (PropertyName != null ? PropertyName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CustomResourceType != null ? CustomResourceType.GetHashCode() : 0);
                return hashCode;
            }
        }

        public override string ToString()
        {
            // Null parts are concatenated as empty strings, so a key of "Title" with every other
            // part null gives "Title -  -  - ".
            return ResourceKey + " - " + CustomResourceType + " - " + PropertyName + " - " + CustomValue;
        }
    }
}
