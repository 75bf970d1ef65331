/*
 * Holds one subcontract lookup row with the same shape as the purchase-order row: a Guid? Id,
 * code, display text, enterprise and project numbers and a non-nullable VendorId. Setters store a
 * value and call RaisePropertyChanged from ModelBase only when it differs from the stored one,
 * with strings compared ignoring case. Equals and GetHashCode depend on Id alone.
 */
namespace Field.Models
{
    using System;

    public class PCOLookupSubcontract : ModelBase, IEquatable<PCOLookupSubcontract>
    {
        public const string TableName = "PCOLookupSubcontract";
        private string code;
        private string display;
        private int enterpriseId;
        private Guid? id;
        private long projectId;
        /// <summary>
        /// Starts as Guid.Empty, not null, until it is assigned.
        /// </summary>
        private Guid vendorId;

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

        public Guid? Id
        {
            get => id;
            set
            {
                // The comparison goes through the getter, which returns the field, so it checks
                // against the stored id; equal values, including null to null, are skipped.
                if (Id != value)
                {
                    id = value;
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

        public Guid VendorId
        {
            get => vendorId;
            set
            {
                if (vendorId != value)
                {
                    vendorId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Id-only match: a row with the same Id but a different vendor still counts as equal.
        /// </summary>
        public bool Equals(PCOLookupSubcontract other) => Id == other.Id;

        public override bool Equals(object obj) => obj is PCOLookupSubcontract type && Equals(type);

        /// <summary>
        /// Returns 0 for a null Id, consistent with Equals treating null Ids as equal.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
