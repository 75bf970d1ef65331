/*
 * Holds one cost-type lookup row, keyed by a nullable Guid Id and tied to an enterprise number, a
 * project number and a phase code, and announces each real change through RaisePropertyChanged
 * from ModelBase. Every setter first compares the incoming value with the stored one, so assigning
 * an equal value leaves the field alone and raises nothing. String properties treat values that
 * differ only in letter case as equal, while numeric and Guid properties compare exactly. Equality
 * and hashing depend on Id alone, so an instance kept in a hash-based collection must not have its
 * Id changed while it is stored there.
 */
namespace Field.Models
{
    using System;

    public class PCOLookupCostType : ModelBase, IEquatable<PCOLookupCostType>
    {
        /// <summary>
        /// Being const, this string is copied into each caller at compile time, so a change here
        /// reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string TableName = "PCOLookupCostType";
        private string code;
        private string display;
        private int enterpriseId;
        private Guid? id;
        private string phaseCode;
        private long projectId;
        private string type;

        public string Code
        {
            get => code;
            set
            {
                // Ordinal, case-insensitive comparison: replacing "AB" with "ab" keeps "AB" and
                // raises no notification, while going from null to "" counts as a change.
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

        public Guid? Id
        {
            get => id;
            set
            {
                // Lifted Guid? comparison: null to null is no change, while null to a value, or
                // one Guid to a different one, is stored and announced.
                if (Id != value)
                {
                    id = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string PhaseCode
        {
            get => phaseCode;
            set
            {
                if (!string.Equals(phaseCode, value, StringComparison.OrdinalIgnoreCase))
                {
                    phaseCode = value;
                    RaisePropertyChanged();
                }
            }
        }

        public long ProjectId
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

        public string Type
        {
            get => type;
            set
            {
                if (!string.Equals(type, value, StringComparison.OrdinalIgnoreCase))
                {
                    type = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Only Id is compared, so two instances whose Id is null count as equal, and rows with the
        /// same Id but different Code or Display also match.
        /// </summary>
        public bool Equals(PCOLookupCostType other) => Id == other.Id;

        public override bool Equals(object obj) => obj is PCOLookupCostType type && Equals(type);

        /// <summary>
        /// Nullable GetHashCode yields 0 when Id has no value, which matches the null-equals-null
        /// rule of Equals.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
