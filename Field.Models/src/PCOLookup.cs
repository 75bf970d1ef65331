/*
 * Holds one lookup entry: code and display text, enterprise and project numbers, an optional Id
 * and a ChangeLookupTypes kind. Each setter raises OnPropertyChanged from ModelBase only when the
 * value actually changes. Equality pairs Id with Type, so one Id under two types gives two
 * distinct entries, while the hash uses Id alone and keeps such pairs in one bucket.
 */
using System;
using System.Diagnostics;

using Field.Models.Enums;

namespace Field.Models
{
    public class PCOLookup : ModelBase, IEquatable<PCOLookup>
    {
        public const string TableName = "PCOLookup";

        #region Private Fields
        // ReSharper disable InconsistentNaming

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string code;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string display;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] int enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid? id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Int64 projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] ChangeLookupTypes type;

        // ReSharper restore InconsistentNaming
        #endregion

        #region Properties

        public string Code
        {
            get => code;
            set
            {
                if (string.Equals(code, value, StringComparison.Ordinal))
                {
                    return;
                }

                code = value;
                OnPropertyChanged(nameof(Code));
            }
        }

        public string Display
        {
            get => display;
            set
            {
                if (string.Equals(display, value, StringComparison.Ordinal))
                {
                    return;
                }

                display = value;
                OnPropertyChanged(nameof(Display));
            }
        }

        public int EnterpriseId
        {
            get => enterpriseId;
            set
            {
                if (enterpriseId == value)
                {
                    return;
                }

                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        public Guid? Id
        {
            get => id;
            set
            {
                // A nullable Guid compared through object.Equals: null to null is ignored, and
                // both null to a value and a value back to null count as changes.
                if (Equals(id, value))
                {
                    return;
                }

                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public Int64 ProjectId
        {
            get => projectId;
            set
            {
                if (projectId == value)
                {
                    return;
                }

                projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        public ChangeLookupTypes Type
        {
            get => type;
            set
            {
                // Enum == compares the underlying numeric values, so two enum names that share a
                // number count as no change.
                if (type == value)
                {
                    return;
                }

                type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        #endregion

        #region IEquatable

        /// <summary>
        /// Uses lifted == on Guid?, so two entries with a null Id and the same Type are equal. For
        /// example, two rows that have no Id yet and share a Type collapse into one in a set. It
        /// expects a non-null other.
        /// </summary>
        public bool Equals(PCOLookup other) => Id == other.Id && Type == other.Type;
        public override bool Equals(object obj) => obj is PCOLookup other && Equals(other);
        /// <summary>
        /// The hash of a null Guid? is 0, so all entries without an Id share a bucket. Entries with
        /// the same Id but different Types also share a bucket and are separated by Equals.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
        #endregion
    }
}
