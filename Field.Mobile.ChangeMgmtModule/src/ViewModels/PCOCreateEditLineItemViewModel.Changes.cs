namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public partial class PCOCreateEditLineItemViewModel
    {
        /// <summary>
        /// Edit mode counts as changed once a field differs from the loaded item. Lookups are
        /// compared by id, the texts ordinally, so null and "" differ. An item that was not found
        /// compares as empty, like the fields it left.
        /// </summary>
        protected bool AnyChangesForEdit()
        {
            return _pcoItem?.Number != _numberText
                || _pcoItem?.Description != _description
                || _pcoItem?.StatusId != _selectedStatus?.Id
                || _pcoItem?.ContractBillingItemId != _selectedContractBillingItem?.Id
                || _pcoItem?.ScheduleImpact != ScheduleImpact
                || _pcoItem?.UnitOfMeasureId != _selectedUnitOfMeasure?.Id
                || _pcoItem?.UnitPrice != _unitPrice
                || _pcoItem?.Notes != _notes;
        }
    }
}
