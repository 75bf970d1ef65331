/*
 * Names each lookup list a change can draw on; None (zero) names no list, and the others run
 * without gaps from 1 to 14.
 */
namespace Field.Models.Enums
{
    public enum ChangeLookupTypes
    {
        None = 0,
        Type = 1,
        Status = 2,
        Contract = 3,
        ScheduleOfValue = 4,
        CostType = 5,
        Customer = 6,
        Phase = 7,
        UnitOfMeasure = 8,
        AddOn = 9,
        PurchaseOrder = 10,
        PurchaseOrderItem = 11,
        Subcontract = 12,
        SubcontractItem = 13,
        Vendor = 14,
    }
}
