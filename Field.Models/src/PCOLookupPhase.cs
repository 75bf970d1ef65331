/*
 * Holds one phase lookup row whose identity is a string Id, alongside code, display text and int
 * enterprise and project numbers. Each setter stores a value and calls RaisePropertyChanged from
 * ModelBase only when the value differs from the stored one. Unlike the other lookup rows here, Id
 * is text and ProjectId is an int rather than a long.
 */
namespace Field.Models
{
    using System;

    public class PCOLookupPhase : ModelBase, IEquatable<PCOLookupPhase>
    {
        public const string TableName = "PCOLookupPhase";
        private string code;
        private string display;
        private int enterpriseId;
        private string id;
        private int projectId;

        public string Code
        {
            get => code;
            set
            {
                if (!string.Equals(code, value, StringComparison.OrdinalIgnoreCase))
                {
                    code = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Display
        {
            get => display;
            set
            {
                if (!string.Equals(display, value, StringComparison.OrdinalIgnoreCase))
                {
                    display = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int EnterpriseId
        {
            get => enterpriseId;
            set
            {
                if (enterpriseId != value)
                {
                    enterpriseId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Id
        {
            get => id;
            set
            {
                // Id follows the same case-insensitive rule as the other strings: changing "p1" to
                // "P1" keeps "p1" and raises nothing.
                if (!string.Equals(id, value, StringComparison.OrdinalIgnoreCase))
                {
                    id = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int ProjectId
        {
            get => projectId;
            set
            {
                if (projectId != value)
                {
                    projectId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// String == is ordinal and case-sensitive, so Ids "p1" and "P1" compare unequal here even
        /// though the setter treats them as the same value; two null Ids compare equal.
        /// </summary>
        public bool Equals(PCOLookupPhase other) => Id == other.Id;

        public override bool Equals(object obj) => obj is PCOLookupPhase phase && Equals(phase);

        /// <summary>
        /// The null-conditional guard returns 0 for a null Id instead of calling GetHashCode on
        /// null, so all rows with a null Id hash alike, in line with Equals.
        /// </summary>
        public override int GetHashCode() => Id?.GetHashCode() ?? 0;
    }
}
