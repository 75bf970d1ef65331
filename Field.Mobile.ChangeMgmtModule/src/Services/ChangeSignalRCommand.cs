/*
 * Lists the SignalR commands of the change module, each an action paired with a change-order
 * entity. No values are given, so they number from zero in declaration order, and inserting a
 * member renumbers every later one.
 */
namespace Field.Mobile.ChangeMgmtModule.Services
{
    internal enum ChangeSignalRCommand
    {
        CreateAddOn,
        CreateComment,
        CreateCost,
        CreateMarkup,        
        CreatePotentialChangeOrder,
        CreatePotentialChangeOrderItem,
        CreateRelation,
        DeleteComment,
        DeleteRelation,
        OrderAddOns,
        OrderCosts,
        OrderMarkups,
        RemoveAddOn,
        RemoveCost,
        RemoveMarkup,
        RemovePotentialChangeOrderItem,
        UpdateAddOn,
        UpdateComment,
        UpdateCost,
        UpdateMarkup,        
        UpdatePotentialChangeOrderHeader,
        UpdatePotentialChangeOrderItem,
    }
}
