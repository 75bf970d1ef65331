/*
 * Holds string keys for change management navigation parameters. Each value equals its member name
 * through nameof, so renaming a member also changes the key that is sent and read.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct ChangeMgmtNavParams
    {
        public const string ViewModel = nameof(ViewModel);
        
        /// <summary>
        /// TypeLookup through SubcontractItemLookup follow a single pattern of a name plus Lookup,
        /// one key for each lookup list.
        /// </summary>
        public const string TypeLookup = nameof(TypeLookup);

        public const string ContractLookup = nameof(ContractLookup);

        public const string StatusLookup = nameof(StatusLookup);

        public const string ScheduleOfValueLookup = nameof(ScheduleOfValueLookup);

        public const string UnitOfMeasureLookup = nameof(UnitOfMeasureLookup);

        public const string CostTypeLookup = nameof(CostTypeLookup);

        public const string PhaseLookup = nameof(PhaseLookup);

        public const string AddOnLookup = nameof(AddOnLookup);

        public const string BasisLookup = nameof(BasisLookup);
        
        public const string VendorLookup = nameof(VendorLookup);
        
        public const string PurchaseOrderLookup = nameof(PurchaseOrderLookup);

        public const string PurchaseOrderItemLookup = nameof(PurchaseOrderItemLookup);
        
        public const string SubcontractLookup = nameof(SubcontractLookup);

        public const string SubcontractItemLookup = nameof(SubcontractItemLookup);

        /// <summary>
        /// SelectedLookupType and SelectedLookupAdditionalIds are separate keys from the individual
        /// lookup keys above.
        /// </summary>
        public const string SelectedLookupType = nameof(SelectedLookupType);
        
        public const string SelectedLookupAdditionalIds = nameof(SelectedLookupAdditionalIds);

        /// <summary>
        /// LineItemId, CostItemId, MarkupItemId and AddOnItemId name the identifiers of line, cost,
        /// markup and add-on items, each under its own key.
        /// </summary>
        public const string LineItemId = nameof(LineItemId);

        public const string CostItemId = nameof(CostItemId);

        public const string MarkupItemId = nameof(MarkupItemId);

        public const string AddOnItemId = nameof(AddOnItemId);

        public const string PCODeleted = nameof(PCODeleted);

        public const string ItemCount = nameof(ItemCount);
    }
}
