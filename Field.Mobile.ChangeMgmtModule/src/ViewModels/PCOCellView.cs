/*
 * Names PCO fields for cells; None is value 0, the default.
 */
namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public enum PCOCellView
    {
        None,
        Number,
        ContractChange,
        Type,
        Subject,
        Description,
        OriginationDate,
        Status,
        ROM
    }
}
