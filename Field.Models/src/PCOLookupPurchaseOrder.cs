/*
 * Holds one purchase-order lookup row: a nullable Guid Id, code and display text, enterprise and
 * project numbers, and a non-nullable VendorId Guid. Each setter writes the field and calls
 * RaisePropertyChanged from ModelBase only when the value differs from the stored one, with
 * strings compared case-insensitively. Identity for Equals and GetHashCode comes from Id alone.
 */
namespace Field.Models
{
    using System;

    public class PCOLookupPurchaseOrder : ModelBase, IEquatable<PCOLookupPurchaseOrder>
    {
        public const string TableName = "PCOLookupPurchaseOrder";
        private string code;
        private string display;
        private int enterpriseId;
        private Guid? id;
        private long projectId;
        /// <summary>
        /// Non-nullable, so a new instance starts with Guid.Empty rather than null until VendorId
        /// is assigned.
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
                // Display text that differs only in case, such as "PO 1" versus "po 1", is not
                // stored and raises no notification.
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
        /// Rows are matched on Id only; vendor, code and display play no part, and two null Ids
        /// count as equal.
        /// </summary>
        public bool Equals(PCOLookupPurchaseOrder other) => Id == other.Id;

        /// <summary>
        /// The pattern match fails for null or for any other type, so those cases return false
        /// before the typed overload runs.
        /// </summary>
        public override bool Equals(object obj) => obj is PCOLookupPurchaseOrder order && Equals(order);

        public override int GetHashCode() => Id.GetHashCode();
    }
}
