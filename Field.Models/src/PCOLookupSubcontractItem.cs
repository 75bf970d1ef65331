namespace Field.Models
{
    using System;

    /// <summary>
    /// Holds one subcontract line lookup row that carries SubcontractId and PhaseCostTypeId as
    /// non-nullable Guids, alongside a Guid? Id, code, display text and enterprise and project
    /// numbers. Every setter guards the write so that RaisePropertyChanged from ModelBase fires
    /// only for a real change, and string values that differ only in case are ignored. Matching and
    /// hashing depend on Id alone, so two rows with equal Ids are interchangeable in sets and
    /// dictionaries whatever their other values.
    /// </summary>
    public class PCOLookupSubcontractItem : ModelBase, IEquatable<PCOLookupSubcontractItem>
    {
        public const string TableName = "PCOLookupSubcontractItem";
        private string code;
        private string display;
        private int enterpriseId;
        private Guid? id;
        private Guid phaseCostTypeId;
        private long projectId;
        /// <summary>
        /// Guid.Empty until assigned, so setting Guid.Empty on a new instance is treated as no
        /// change.
        /// </summary>
        private Guid subcontractId;

        public string Code
        {
            get => code;
            set
            {
                // A code change from "010" to "011" is stored and announced, while a change from
                // "abc" to "ABC" is not.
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
                if (Id != value)
                {
                    id = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Guid PhaseCostTypeId
        {
            get => phaseCostTypeId;
            set
            {
                if (phaseCostTypeId != value)
                {
                    phaseCostTypeId = value;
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

        public Guid SubcontractId
        {
            get => subcontractId;
            set
            {
                if (subcontractId != value)
                {
                    subcontractId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Compares nullable Guids, so two rows that both lack an Id are equal, while a row with an
        /// Id never equals one without.
        /// </summary>
        public bool Equals(PCOLookupSubcontractItem other) => Id == other.Id;

        public override bool Equals(object obj) => obj is PCOLookupSubcontractItem item && Equals(item);

        /// <summary>
        /// Guid? GetHashCode gives 0 when there is no value, which keeps equal rows on equal
        /// hashes.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
