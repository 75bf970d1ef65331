/*
 * Checks a PCO view model for the fields needed before an ERP transfer and builds one message that
 * lists every gap. Header fields are checked first, then each item, and within each item its
 * add-ons, costs and markups. Each check returns its own list of messages, and these are flattened
 * into one list. A null result means the PCO passed; otherwise the text starts with a heading line
 * followed by one line per distinct message.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Strings;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    public class PCOErpValidationService : Interfaces.IPCOErpValidationService
    {
        /// <summary>
        /// pcoViewModel must not be null. A null Items list, or a null child list on an item,
        /// counts as empty and adds no errors.
        /// </summary>
        public string ValidateERPTransfer(PCOViewModel pcoViewModel)
        {
            List<string> errorMessages = new List<string>();

            // Header checks use IsNullOrEmpty, so a value made only of spaces passes.
            if (string.IsNullOrEmpty(pcoViewModel.Contract))
            {
                errorMessages.Add(string.Format(ChangeMgmtLocalization.ValidPCOFieldRequiredError, ChangeMgmtLocalization.Contract));
            }

            if (string.IsNullOrEmpty(pcoViewModel.Priority))
            {
                errorMessages.Add(string.Format(ChangeMgmtLocalization.ValidPCOFieldRequiredError, ChangeMgmtLocalization.Priority));
            }

            if (string.IsNullOrEmpty(pcoViewModel.Status))
            {
                errorMessages.Add(string.Format(ChangeMgmtLocalization.ValidPCOFieldRequiredError, ChangeMgmtLocalization.Status));
            }

            // Loop Through ValidPCOItemFieldRequiredError errors
            errorMessages.AddRange(pcoViewModel.Items?.SelectMany(item => ValidateERPTransfer_PCOItem(item)) ?? Enumerable.Empty<string>());

            // If we found any errors build error message and return
            if (errorMessages.Any())
            {
                // Duplicate messages collapse to one. For example, two items that share the same
                // Number and both lack a Status produce identical text, which is listed once.
                errorMessages = errorMessages.Distinct().ToList();

                // Build nice error message
                var sb = new StringBuilder();
                // Each AppendLine adds a line break, so the text ends with one. For example, a
                // missing Priority alone gives the heading line, then the Priority message line.
                sb.AppendLine(ChangeMgmtLocalization.ERPTransferValidationError);
                foreach (var error in errorMessages)
                {
                    sb.AppendLine(error);
                }

                return sb.ToString();
            }

            // When nothing is missing, callers get null, not an empty string.
            return null;
        }

        /// <summary>
        /// Every message for this item and its children is formatted with the item's Number, so
        /// each gap is reported against the item it belongs to.
        /// </summary>
        private ImmutableList<string> ValidateERPTransfer_PCOItem(PCOItemViewModel pcoItem)
        {
            List<string> errorMessages = new List<string>();

            if (string.IsNullOrEmpty(pcoItem.Status))
            {
                errorMessages.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemFieldRequiredError,
                    pcoItem.Number,
                    ChangeMgmtLocalization.Status));
            }

            if (string.IsNullOrEmpty(pcoItem.UnitOfMeasure))
            {
                errorMessages.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemFieldRequiredError,
                    pcoItem.Number,
                    ChangeMgmtLocalization.UnitOfMeasure));
            }

            // Each child check receives the parent item's Number rather than anything from the
            // child, so child messages name the parent item.
            errorMessages.AddRange(pcoItem.AddOnItems?.SelectMany(addOn => ValidateERPTransfer_PCOItemAddOn(pcoItem.Number, addOn)) ?? Enumerable.Empty<string>());
            errorMessages.AddRange(pcoItem.CostItems?.SelectMany(cost => ValidateERPTransfer_PCOItemCost(pcoItem.Number, cost)) ?? Enumerable.Empty<string>());
            errorMessages.AddRange(pcoItem.MarkupItems?.SelectMany(markup => ValidateERPTransfer_PCOItemMarkup(pcoItem.Number, markup)) ?? Enumerable.Empty<string>());

            return errorMessages.ToImmutableList();
        }

        private ImmutableList<string> ValidateERPTransfer_PCOItemAddOn(string pcoItemNumber, PCOAddOnViewModel addOn)
        {
            List<string> results = new List<string>();

            // An add-on needs both a percent and a code. A percent of zero passes, because only a
            // missing value is reported.
            if (!addOn.AddOnPercent.HasValue)
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.AddOn,
                    ChangeMgmtLocalization.AddOnPercent));
            }

            if (string.IsNullOrEmpty(addOn.AddOnCode))
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.AddOn,
                    ChangeMgmtLocalization.AddOnCode));
            }

            return results.ToImmutableList();
        }

        private ImmutableList<string> ValidateERPTransfer_PCOItemCost(string pcoItemNumber, PCOCostViewModel cost)
        {
            List<string> results = new List<string>();

            // Phase, CostType, Estimate and UnitOfMeasure are required on every cost line. The
            // purchase order and subcontract item checks below apply only when their parent
            // reference is filled in.
            if (string.IsNullOrEmpty(cost.Phase))
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Cost,
                    ChangeMgmtLocalization.Phase));
            }

            if (string.IsNullOrEmpty(cost.CostType))
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Cost,
                    ChangeMgmtLocalization.CostType));
            }

            if (!cost.Estimate.HasValue)
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Cost,
                    ChangeMgmtLocalization.Estimate));
            }

            if (string.IsNullOrEmpty(cost.UnitOfMeasure))
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Cost,
                    ChangeMgmtLocalization.UnitOfMeasure));
            }

            // A PurchaseOrder made only of whitespace counts as absent, so no PurchaseOrderItem is
            // required. With a PurchaseOrder of "PO1" and an empty item, the PurchaseOrderItem
            // message is added.
            if (!string.IsNullOrWhiteSpace(cost.PurchaseOrder) && string.IsNullOrEmpty(cost.PurchaseOrderItem))
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Cost,
                    ChangeMgmtLocalization.PurchaseOrderItem));
            }

            // Subcontracts follow the same rule: a non-blank Subcontract requires a
            // SubcontractItem.
            if (!string.IsNullOrWhiteSpace(cost.Subcontract) && string.IsNullOrEmpty(cost.SubcontractItem))
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Cost,
                    ChangeMgmtLocalization.SubcontractItem));
            }

            return results.ToImmutableList();
        }

        private ImmutableList<string> ValidateERPTransfer_PCOItemMarkup(string pcoItemNumber, PCOMarkupViewModel markup)
        {
            List<string> results = new List<string>();

            // Only the markup percent is checked, and zero counts as a value and passes.
            if (!markup.MarkupPercent.HasValue)
            {
                results.Add(string.Format(ChangeMgmtLocalization.ValidPCOItemChildFieldRequiredError,
                    pcoItemNumber,
                    ChangeMgmtLocalization.Markup,
                    ChangeMgmtLocalization.MarkupPercent));
            }

            return results.ToImmutableList();
        }
    }
}
