/*
 * Holds one purchase-order line lookup row that carries PurchaseOrderId and PhaseCostTypeId as
 * non-nullable Guids, plus a Guid? Id, code, display text and enterprise and project numbers.
 * Setters store a value and notify through RaisePropertyChanged only on a real change, ignoring
 * case for strings. Equality and hash codes use Id alone, so the two link Guids never affect
 * matching.
 */
namespace Field.Models
{
    using System;

    public class PCOLookupPurchaseOrderItem : ModelBase, IEquatable<PCOLookupPurchaseOrderItem>
    {
        public const string TableName = "PCOLookupPurchaseOrderItem";
        private string code;
        private string display;
        private int enterpriseId;
        private Guid? id;
        /// <summary>
        /// Both link fields are non-nullable Guids and start as Guid.Empty, so assigning Guid.Empty
        /// to a fresh instance raises no notification.
        /// </summary>
        private Guid phaseCostTypeId;
        private long projectId;
        private Guid purchaseOrderId;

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
                // Exact Guid comparison; only a different value is stored and announced.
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

        public Guid PurchaseOrderId
        {
            get => purchaseOrderId;
            set
            {
                if (purchaseOrderId != value)
                {
                    purchaseOrderId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool Equals(PCOLookupPurchaseOrderItem other) => Id == other.Id;

        public override bool Equals(object obj) => obj is PCOLookupPurchaseOrderItem item && Equals(item);

        /// <summary>
        /// Id.GetHashCode on a Guid? returns 0 when there is no value, so rows without an Id share
        /// one hash, consistent with Equals treating them as equal.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
