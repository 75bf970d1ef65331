/*
 * Keeps a PCO's aggregate total record in step with its items. An item's totals are recomputed
 * from its stored costs, markups and add-ons and then saved. The aggregate record is adjusted by
 * subtracting the item's earlier values and adding its new ones. The resulting contract change
 * total is then copied onto the PCO's view record. Markup and add-on amounts are recalculated
 * separately from cost estimates and saved in bulk. Each of these steps reads only values already
 * saved by an earlier step.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Unity;

namespace Field.Mobile.ChangeMgmtModule.Helpers
{
    public class PCOHelper : Interface.IPCOHelper
    {
        [Dependency]
        public IPCOItemRepository PCOItemRepository { get; set; }

        [Dependency]
        public IPCOCostRepository PCOCostRepository { get; set; }

        [Dependency]
        public IPCOMarkupRepository PCOMarkupRepository { get; set; }

        [Dependency]
        public IPCOAddOnRepository PCOAddOnRepository { get; set; }

        [Dependency]
        public IPCOTotalRepository PCOTotalRepository { get; set; }

        [Dependency]
        public IPCOViewRepository PCOViewRepository { get; set; }

        /// <summary>
        /// Backs an item's current values out of its PCO totals without recalculating the item, and
        /// does nothing when no total record exists. ContractChangeTotal loses FixedTotal when it
        /// is set, otherwise CalculatedTotal. For example, CalculatedTotal 100 with FixedTotal 120
        /// lowers Total by 100 and ContractChangeTotal by 120, so Adjustment drops by 20.
        /// </summary>
        public async Task RemoveItemFromTotals(PCOItem pcoItem, CancellationToken token)
        {
            if(pcoItem == null)
            {
                return;
            }

            var totals = await PCOTotalRepository.ReadPCOTotalsByPCOId(pcoItem.PCOId, token).ConfigureAwait(false);
            if(totals != null)
            {
                totals.ContractChangeTotal = totals.ContractChangeTotal - Convert.ToDecimal(pcoItem.FixedTotal.HasValue ? pcoItem.FixedTotal.Value : pcoItem.CalculatedTotal);
                totals.Total = totals.Total - Convert.ToDecimal(pcoItem.CalculatedTotal);
                // Adjustment is derived from the two updated sums rather than shifted, so it
                // always equals the contract change total minus the calculated total.
                totals.Adjustment = totals.ContractChangeTotal - totals.Total;
                totals.CostTotal = totals.CostTotal - Convert.ToDecimal(pcoItem.CostTotal);
                totals.MarkupTotal = totals.MarkupTotal - Convert.ToDecimal(pcoItem.MarkupTotal);
                totals.AddOnTotal = totals.AddOnTotal - Convert.ToDecimal(pcoItem.AddOnTotal);
                await PCOTotalRepository.Update(totals, token);
                // The view gets the contract change total only after the reduced totals are saved.
                await AssignPCOViewAmount(pcoItem.PCOId, totals.ContractChangeTotal, token);
            }
        }

        /// <summary>
        /// The item is recalculated and saved before its values are added. The total record for its
        /// PCOId is passed straight to AddItemToTotals, which dereferences it, so that record must
        /// already exist.
        /// </summary>
        public async Task AddPCOItemToTotals(PCOItem pcoItem, CancellationToken token)
        {
            if(pcoItem == null)
            {
                return;
            }

            await CalculatePCOItemTotals(pcoItem, token);

            var totals = await PCOTotalRepository.ReadPCOTotalsByPCOId(pcoItem.PCOId, token).ConfigureAwait(false);
            await AddItemToTotals(pcoItem, totals, token);
        }

        /// <summary>
        /// Without an old item, the values backed out are whatever the incoming item still holds
        /// before recalculation.
        /// </summary>
        public async Task UpdatePCOItemInTotals(PCOItem pcoItem, CancellationToken token)
        {
            await UpdatePCOItemInTotals(pcoItem, null, token);
        }

        public async Task UpdatePCOItemInTotals(PCOItem pcoItem, PCOItem oldPcoItem, CancellationToken token)
        {
            if (pcoItem == null)
            {
                return;
            }

            var totals = await PCOTotalRepository.ReadPCOTotalsByPCOId(pcoItem.PCOId, token).ConfigureAwait(false);

            // With no old item, the incoming item must still carry the values last added to the
            // totals. For example, costs once summed to 50 and now to 70: 50 is subtracted here
            // and 70 is added after recalculation.
            var pcoToBackOut = oldPcoItem ?? pcoItem;
            // This subtraction has to come before CalculatePCOItemTotals, which overwrites these
            // fields when the same object is backed out. Adjustment is left alone here because
            // AddItemToTotals recomputes it.
            totals.CostTotal = totals.CostTotal - Convert.ToDecimal(pcoToBackOut.CostTotal);
            totals.MarkupTotal = totals.MarkupTotal - Convert.ToDecimal(pcoToBackOut.MarkupTotal);
            totals.AddOnTotal = totals.AddOnTotal - Convert.ToDecimal(pcoToBackOut.AddOnTotal);
            totals.Total = totals.Total - Convert.ToDecimal(pcoToBackOut.CalculatedTotal);
            totals.ContractChangeTotal = totals.ContractChangeTotal - Convert.ToDecimal(pcoToBackOut.FixedTotal.HasValue ? pcoToBackOut.FixedTotal.Value : pcoToBackOut.CalculatedTotal);

            await CalculatePCOItemTotals(pcoItem, token);

            await AddItemToTotals(pcoItem, totals, token);
        }

        /// <summary>
        /// Recomputes each add-on of one item from that item's stored costs and markups, then saves
        /// them all in one call. Markup amounts are read as stored, so changed markups must already
        /// be saved for cost-plus-markup add-ons to see them.
        /// </summary>
        public async Task UpdateAddOnTotals(Guid pcoItemId, CancellationToken token)
        {
            var addOns = await PCOAddOnRepository.ReadPCOAddOnsByPCOItemId(pcoItemId, token);
            var costs = await PCOCostRepository.ReadPCOCostsByPCOItemId(pcoItemId, token);
            var markups = await PCOMarkupRepository.ReadPCOMarkupsByPCOItemId(pcoItemId, token);

            foreach (var addOn in addOns)
            {
                CalculateAddOn(addOn, costs, markups);
            }

            await PCOAddOnRepository.UpsertAll(addOns, token).ConfigureAwait(false);
        }

        public async Task UpdateMarkupTotals(Guid pcoItemId, CancellationToken token)
        {
            // Costs and markups with no cost type code are left out; such markups are neither
            // recalculated nor saved.
            var costs = (await PCOCostRepository.ReadPCOCostsByPCOItemId(pcoItemId, token)).Where(x => !string.IsNullOrEmpty(x.CostTypeCode));
            var markups = (await PCOMarkupRepository.ReadPCOMarkupsByPCOItemId(pcoItemId, token)).Where(x => !string.IsNullOrEmpty(x.CostTypeCode)).ToList();

            // Sums estimates per cost type code, with a missing estimate counting as 0. The query
            // is deferred and runs again for each markup.
            var costGroups = costs.GroupBy(x => x.CostTypeCode).Select(x => new
            {
                CostTypeCode = x.Key,
                EstimateTotal = x.Sum(c => c.Estimate.GetValueOrDefault())
            });

            foreach (var markup in markups)
            {
                var costGroup = costGroups.FirstOrDefault(cg => cg.CostTypeCode == markup.CostTypeCode);

                if(costGroup != null)
                {
                    markup.NetAmount = costGroup.EstimateTotal;
                    // MarkupPercent works as a fraction and counts as 0 when missing. For example,
                    // estimates 100 and 50.5 under one code with a percent of 0.1 give NetAmount
                    // 150.5 and MarkupAmount 15.05, or 15 when rounded.
                    markup.MarkupAmount = markup.NetAmount.Value * markup.MarkupPercent.GetValueOrDefault();

                    if(markup.RoundToWholeDollar)
                    {
                        // AwayFromZero turns 12.5 into 13 instead of the default banker's result
                        // of 12.
                        markup.MarkupAmount = Math.Round(markup.MarkupAmount.Value, 0, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    // A markup whose code has no costs left is zeroed rather than keeping its old
                    // amount.
                    markup.NetAmount = 0;
                    markup.MarkupAmount = 0;
                }
            }

            await PCOMarkupRepository.UpsertAll(markups, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the add-on in place without saving it. A percentage add-on takes its NetAmount
        /// from one basis: all cost estimates, costs plus markup amounts, or the estimates of one
        /// cost type; if none applies it stays 0. For example, costs 200 plus markups 20 on a
        /// cost-plus-markup basis at 0.05 give NetAmount 220 and AddOnAmount 11.
        /// </summary>
        public void CalculateAddOn(PCOAddOn addOn, System.Collections.Generic.List<PCOCost> costs, System.Collections.Generic.List<PCOMarkup> markups)
        {
            if (addOn.IsCalcPercentage)
            {
                var costSum = Convert.ToDouble(costs.Sum(x => x.Estimate.HasValue ? x.Estimate.Value : 0));
                var markupSum = Convert.ToDouble(markups.Sum(x => x.MarkupAmount.HasValue ? x.MarkupAmount.Value : 0));
                addOn.NetAmount = 0;

                if (addOn.IsBasisCost)
                {
                    addOn.NetAmount = Convert.ToDecimal(costSum);
                }
                else if (addOn.IsBasisCostPlusMarkup)
                {
                    addOn.NetAmount = Convert.ToDecimal(costSum + markupSum);
                }
                else if (addOn.IsBasisCostType && !string.IsNullOrWhiteSpace(addOn.BasisCostType))
                {
                    // Only costs that have a code and an estimate count, matched by comparing
                    // CostType with BasisCostType.
                    addOn.NetAmount = costs.Where(c => !string.IsNullOrEmpty(c.CostTypeCode) && c.Estimate.HasValue && c.CostType == addOn.BasisCostType).Sum(c => c.Estimate.Value);
                }

                addOn.NetAmount = addOn.NetAmount ?? 0;
                addOn.AddOnPercent = addOn.AddOnPercent ?? 0;
                addOn.AddOnAmount = addOn.NetAmount.Value * addOn.AddOnPercent.Value;
            }
            else if (addOn.IsCalcFixed)
            {
                // A fixed add-on clears its net and percent and keeps the amount already entered
                // on it.
                addOn.NetAmount = null;
                addOn.AddOnPercent = null;
            }

            // An add-on that is neither percentage nor fixed keeps its amount. A null amount
            // becomes 0 so rounding can read Value.
            addOn.AddOnAmount = addOn.AddOnAmount ?? 0;

            if (addOn.RoundToWholeDollar)
            {
                addOn.AddOnAmount = Math.Round(addOn.AddOnAmount.Value, 0, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Each part is rounded to PCOConstants.DecimalPlaces before summing, so CalculatedTotal is
        /// the sum of the rounded parts. Add-on amounts are read as stored, so UpdateAddOnTotals
        /// must already have saved them to be reflected. The item is upserted with the new values.
        /// </summary>
        private async Task CalculatePCOItemTotals(PCOItem pcoItem, CancellationToken token)
        {
            var costs = await PCOCostRepository.ReadPCOCostsByPCOItemId(pcoItem.Id, token);
            var markups = await PCOMarkupRepository.ReadPCOMarkupsByPCOItemId(pcoItem.Id, token);
            var addOns = await PCOAddOnRepository.ReadPCOAddOnsByPCOItemId(pcoItem.Id, token);

            pcoItem.CostTotal = Math.Round(Convert.ToDouble(costs.Sum(x => x.Estimate.HasValue ? x.Estimate.Value : 0)), PCOConstants.DecimalPlaces);
            pcoItem.MarkupTotal = Math.Round(Convert.ToDouble(markups.Sum(x => x.MarkupAmount.HasValue ? x.MarkupAmount.Value : 0)), PCOConstants.DecimalPlaces);
            pcoItem.AddOnTotal = Math.Round(Convert.ToDouble(addOns.Sum(x => x.AddOnAmount.HasValue ? x.AddOnAmount.Value : 0)), PCOConstants.DecimalPlaces);
            pcoItem.CalculatedTotal = pcoItem.CostTotal + pcoItem.MarkupTotal + pcoItem.AddOnTotal;

            await PCOItemRepository.Upsert(pcoItem, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds the item's present values to the given totals, saves them and passes the new
        /// contract change total to the view. Any earlier share of the same item must already be
        /// backed out, or it is counted twice.
        /// </summary>
        private async Task AddItemToTotals(PCOItem pcoItem, PCOTotal totals, CancellationToken token)
        {
            totals.CostTotal += Convert.ToDecimal(pcoItem.CostTotal);
            totals.MarkupTotal += Convert.ToDecimal(pcoItem.MarkupTotal);
            totals.AddOnTotal += Convert.ToDecimal(pcoItem.AddOnTotal);
            totals.Total += Convert.ToDecimal(pcoItem.CalculatedTotal);
            totals.ContractChangeTotal += Convert.ToDecimal(pcoItem.FixedTotal.HasValue ? pcoItem.FixedTotal.Value : pcoItem.CalculatedTotal);
            totals.Adjustment = totals.ContractChangeTotal - totals.Total;
            await PCOTotalRepository.Update(totals, token);

            await AssignPCOViewAmount(pcoItem.PCOId, totals.ContractChangeTotal, token);
        }

        /// <summary>
        /// The view is found by the PCO id; when none exists, nothing is written.
        /// </summary>
        private async Task AssignPCOViewAmount(System.Guid pcoId, decimal contractChangeTotal, CancellationToken token)
        {
            var pcoView = await PCOViewRepository.ReadByClientId(pcoId, token).ConfigureAwait(false);
            if(pcoView != null)
            {
                pcoView.ContractChangeAmount = contractChangeTotal;
                await PCOViewRepository.Update(pcoView, token).ConfigureAwait(false);
            }
        }
    }
}
