/*
 * Holds one cost line of a PCO item as a bindable model stored in SQLite. Every setter returns
 * early when the value is unchanged; otherwise it stores the value and calls OnPropertyChanged
 * with the property's name. Several fields pair a display string with a nullable Guid key, such as
 * Vendor and VendorId. CostTypeType drives three computed flags that the SQLite mapping skips, so
 * its setter also raises notifications for those flags. Equality and hashing rest on the inherited
 * ClientId together with PCOItemClientId, not on Id.
 */
using Field.Models.Constants;
using SQLite;
using System;

namespace Field.Models
{
    public class PCOCost : OfflineModelBase, IEquatable<PCOCost>
    {
        public const string TableName = "PCOCost";

        /// <summary>
        /// Nullable backing types let amounts and keys stay unset as null, which is kept distinct
        /// from zero.
        /// </summary>
        private decimal? costPerHour;
        private decimal? costPerUnit;
        private string costType;
        private Guid? costTypeId;
        private string costTypeCode;
        private string costTypeType;
        private decimal? estimate;
        private decimal? hours;
        private decimal? hoursPerUnit;
        private Guid id;
        private Guid pcoItemClientId;
        private Guid pcoId;
        private Guid pcoItemId;
        private string phase;
        private string phaseId;
        private string purchaseOrder;
        private Guid? purchaseOrderId;
        private decimal? purchaseOrderAmount;
        private string purchaseOrderItem;
        private Guid? purchaseOrderItemId;
        private decimal? quantity;
        private string subcontract;
        private Guid? subcontractId;
        private decimal? subcontractAmount;
        private string subcontractItem;
        private Guid? subcontractItemId;
        private string unitOfMeasure;
        private Guid? unitOfMeasureId;
        private string vendor;
        private Guid? vendorId;
        private int position;

        /// <summary>
        /// Nullable.Equals compares the current value with the incoming one. Setting null over
        /// null, or 2.50 over 2.5 (equal decimals), returns before any notification.
        /// </summary>
        public decimal? CostPerHour { get => costPerHour; set { if (Nullable.Equals(CostPerHour, value)) return; costPerHour = value; OnPropertyChanged(nameof(CostPerHour)); } }
        public decimal? CostPerUnit { get => costPerUnit; set { if (Nullable.Equals(CostPerUnit, value)) return; costPerUnit = value; OnPropertyChanged(nameof(CostPerUnit)); } }
        /// <summary>
        /// The string comparison is ordinal and case-sensitive. Changing "abc" to "ABC" stores the
        /// new value and notifies, while null over null does not.
        /// </summary>
        public string CostType { get => costType; set { if (String.Equals(costType, value, StringComparison.Ordinal)) return; costType = value; OnPropertyChanged(nameof(CostType)); } }
        public Guid? CostTypeId { get => costTypeId; set { if (Nullable.Equals(CostTypeId, value)) return; costTypeId = value; OnPropertyChanged(nameof(CostTypeId)); } }
        public string CostTypeCode { get => costTypeCode; set { if (String.Equals(costTypeCode, value, StringComparison.Ordinal)) return; costTypeCode = value; OnPropertyChanged(nameof(CostTypeCode)); } }

        /// <summary>
        /// IsPurchaseOrderCostType, IsSubcontractCostType and AllowsPOSL have no setters and are
        /// computed from this value. Their change notifications are raised here so that observers
        /// re-read them.
        /// </summary>
        public string CostTypeType
        {
            get => costTypeType;
            set
            {
                // An equal value returns here, so none of the four notifications fire.
                if (String.Equals(costTypeType, value, StringComparison.Ordinal))
                    return;

                // The field is assigned before notifying, so handlers that read the computed flags
                // already see the new type.
                costTypeType = value;

                // Without these three calls, observers of the flags would keep the values computed
                // from the previous type.
                OnPropertyChanged(nameof(IsPurchaseOrderCostType));
                OnPropertyChanged(nameof(AllowsPOSL));
                OnPropertyChanged(nameof(IsSubcontractCostType));
                OnPropertyChanged(nameof(CostTypeType));
            }
        }

        public decimal? Estimate { get => estimate; set { if (Nullable.Equals(Estimate, value)) return; estimate = value; OnPropertyChanged(nameof(Estimate)); } }
        public decimal? Hours { get => hours; set { if (Nullable.Equals(Hours, value)) return; hours = value; OnPropertyChanged(nameof(Hours)); } }
        public decimal? HoursPerUnit { get => hoursPerUnit; set { if (Nullable.Equals(HoursPerUnit, value)) return; hoursPerUnit = value; OnPropertyChanged(nameof(HoursPerUnit)); } }
        /// <summary>
        /// Equals and GetHashCode below ignore Id, so two instances with different Id values can
        /// still compare equal.
        /// </summary>
        public Guid Id { get => id; set { if (id == value) return; id = value; OnPropertyChanged(nameof(Id)); } }
        public Guid PCOItemClientId { get => pcoItemClientId; set { if (pcoItemClientId == value) return; pcoItemClientId = value; OnPropertyChanged(nameof(PCOItemClientId)); } }
        public Guid PCOId { get => pcoId; set { if (pcoId == value) return; pcoId = value; OnPropertyChanged(nameof(PCOId)); } }
        public Guid PCOItemId { get => pcoItemId; set { if (pcoItemId == value) return; pcoItemId = value; OnPropertyChanged(nameof(PCOItemId)); } }
        public string Phase { get => phase; set { if (String.Equals(phase, value, StringComparison.Ordinal)) return; phase = value; OnPropertyChanged(nameof(Phase)); } }
        public string PhaseId { get => phaseId; set { if (String.Equals(phaseId, value, StringComparison.Ordinal)) return; phaseId = value; OnPropertyChanged(nameof(PhaseId)); } }
        public string PurchaseOrder { get => purchaseOrder; set { if (String.Equals(purchaseOrder, value, StringComparison.Ordinal)) return; purchaseOrder = value; OnPropertyChanged(nameof(PurchaseOrder)); } }
        public Guid? PurchaseOrderId { get => purchaseOrderId; set { if (Nullable.Equals(PurchaseOrderId, value)) return; purchaseOrderId = value; OnPropertyChanged(nameof(PurchaseOrderId)); } }
        public decimal? PurchaseOrderAmount { get => purchaseOrderAmount; set { if (Nullable.Equals(PurchaseOrderAmount, value)) return; purchaseOrderAmount = value; OnPropertyChanged(nameof(PurchaseOrderAmount)); } }
        public string PurchaseOrderItem { get => purchaseOrderItem; set { if (String.Equals(purchaseOrderItem, value, StringComparison.Ordinal)) return; purchaseOrderItem = value; OnPropertyChanged(nameof(PurchaseOrderItem)); } }
        public Guid? PurchaseOrderItemId { get => purchaseOrderItemId; set { if (Nullable.Equals(PurchaseOrderItemId, value)) return; purchaseOrderItemId = value; OnPropertyChanged(nameof(PurchaseOrderItemId)); } }
        public decimal? Quantity { get => quantity; set { if (Nullable.Equals(Quantity, value)) return; quantity = value; OnPropertyChanged(nameof(Quantity)); } }
        public string Subcontract { get => subcontract; set { if (String.Equals(subcontract, value, StringComparison.Ordinal)) return; subcontract = value; OnPropertyChanged(nameof(Subcontract)); } }
        public Guid? SubcontractId { get => subcontractId; set { if (Nullable.Equals(SubcontractId, value)) return; subcontractId = value; OnPropertyChanged(nameof(SubcontractId)); } }
        public decimal? SubcontractAmount { get => subcontractAmount; set { if (Nullable.Equals(SubcontractAmount, value)) return; subcontractAmount = value; OnPropertyChanged(nameof(SubcontractAmount)); } }
        public string SubcontractItem { get => subcontractItem; set { if (String.Equals(subcontractItem, value, StringComparison.Ordinal)) return; subcontractItem = value; OnPropertyChanged(nameof(SubcontractItem)); } }
        public Guid? SubcontractItemId { get => subcontractItemId; set { if (Nullable.Equals(SubcontractItemId, value)) return; subcontractItemId = value; OnPropertyChanged(nameof(SubcontractItemId)); } }
        public string UnitOfMeasure { get => unitOfMeasure; set { if (String.Equals(unitOfMeasure, value, StringComparison.Ordinal)) return; unitOfMeasure = value; OnPropertyChanged(nameof(UnitOfMeasure)); } }
        public Guid? UnitOfMeasureId { get => unitOfMeasureId; set { if (Nullable.Equals(UnitOfMeasureId, value)) return; unitOfMeasureId = value; OnPropertyChanged(nameof(UnitOfMeasureId)); } }
        public string Vendor { get => vendor; set { if (String.Equals(vendor, value, StringComparison.Ordinal)) return; vendor = value; OnPropertyChanged(nameof(Vendor)); } }
        public Guid? VendorId { get => vendorId; set { if (Nullable.Equals(VendorId, value)) return; vendorId = value; OnPropertyChanged(nameof(VendorId)); } }
        public int Position { get => position; set { if (position == value) return; position = value; OnPropertyChanged(nameof(Position)); } }

        /// <summary>
        /// The SQLite Ignore attribute keeps these computed flags out of the table's columns. The
        /// comparison ignores case, so a CostTypeType that differs from the Material constant only
        /// in letter case still counts as a purchase order type.
        /// </summary>
        [Ignore]
        public bool IsPurchaseOrderCostType => String.Compare(CostTypeType, ChangeMgmtConstants.POSLCostTypes.Material, true) == 0;
        /// <summary>
        /// Uses the same case-insensitive comparison, here against the Subcontract constant.
        /// </summary>
        [Ignore]
        public bool IsSubcontractCostType => String.Compare(CostTypeType, ChangeMgmtConstants.POSLCostTypes.Subcontract, true) == 0;
        /// <summary>
        /// True when either flag above holds. It is refreshed through the CostTypeType setter's
        /// notifications.
        /// </summary>
        [Ignore]
        public bool AllowsPOSL => IsPurchaseOrderCostType || IsSubcontractCostType;

        /// <summary>
        /// Matches on PCOItemClientId and the inherited ClientId only; amounts, Id and every other
        /// field are ignored. The argument's members are read directly, so callers must pass a
        /// non-null instance.
        /// </summary>
        public bool Equals(PCOCost other)
        {
            return PCOItemClientId == other.PCOItemClientId
                && this.ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            // A null or a non-PCOCost object fails the pattern match and yields false.
            if (obj is PCOCost other)
            {
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Hashing on ClientId alone keeps the contract with Equals, because two equal costs share
        /// ClientId and so share a hash. Costs that differ only in PCOItemClientId land in the same
        /// bucket and are told apart by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ClientId.GetHashCode();
        }
    }
}
