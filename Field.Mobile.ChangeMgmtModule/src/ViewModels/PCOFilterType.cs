/*
 * Same names as PCOCellView in another order, so numeric casts mismatch.
 */
namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public enum PCOFilterType
    {
        None,
		/// <summary>
		/// Status is 1 here but 7 in PCOCellView.
		/// </summary>
		Status,
		Type,
		Number,
		Subject,
		Description,
		OriginationDate,
		ROM,
		ContractChange
    }
}
