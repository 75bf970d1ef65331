/*
 * Declares the contract for keeping totals in step with PCO items. The add, remove and update
 * calls are asynchronous and cancellable, and take either an item or an item id. One synchronous
 * call computes an add-on from cost and markup lists.
 */
using System.Collections.Generic;
using Field.Models;

namespace Field.Mobile.ChangeMgmtModule.Helpers.Interface
{
    public interface IPCOHelper
    {
		System.Threading.Tasks.Task RemoveItemFromTotals(PCOItem pcoItem, System.Threading.CancellationToken token);
		System.Threading.Tasks.Task AddPCOItemToTotals(PCOItem pcoItem, System.Threading.CancellationToken token);
		System.Threading.Tasks.Task UpdatePCOItemInTotals(PCOItem pcoItem, System.Threading.CancellationToken token);
		/// <summary>
		/// This overload also receives the previous item, so an implementation can work from both
		/// the old and the new values.
		/// </summary>
		System.Threading.Tasks.Task UpdatePCOItemInTotals(PCOItem pcoItem, PCOItem oldPcoItem, System.Threading.CancellationToken token);
		System.Threading.Tasks.Task UpdateAddOnTotals(System.Guid pcoItemId, System.Threading.CancellationToken token);
		System.Threading.Tasks.Task UpdateMarkupTotals(System.Guid pcoItemId, System.Threading.CancellationToken token);
		/// <summary>
		/// Returns nothing, so any computed result must be written into the passed add-on or lists.
		/// </summary>
		void CalculateAddOn(PCOAddOn addOn, List<PCOCost> costs, List<PCOMarkup> markups);
    }
}
