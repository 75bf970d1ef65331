/*
 * Wraps one PCOCost record as a bindable cell view model for a change order's cost lines. The
 * constructor copies the record's identifiers, then calls Update, which pushes each displayed
 * value through the property setters. Each numeric setter stores its nullable value and also
 * builds a matching Text string, so views bind to the Text properties while the numbers stay
 * available. Two commands are built once in the constructor: one opens the edit page, and one asks
 * for confirmation before removing the cost through the PCO service. Update can be called again
 * later to refresh the values in place.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Prism.Services;
using PropertyChanged;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    /// <summary>
    /// The PropertyChanged library adds change notification to the property setters, so when a
    /// numeric setter assigns its Text companion, views bound to that Text are notified too.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class PCOCostViewModel
    {
        #region Fields
        private decimal? _costPerHour;
        private decimal? _costPerUnit;
        private decimal? _estimate;
        private decimal? _hours;
        private decimal? _hoursPerUnit;
        private decimal? _purchaseOrderAmount;
        private decimal? _quantity;
        private decimal? _subcontractAmount;
        #endregion

        #region Properties
        public bool CanCreateEdit
        {
            get;
            set; //to set edit access available or not
        }
        public bool AllowsPOSL
        {
            get; set;
        }
        public bool IsPurchaseOrderCostType
        {
            get; set;
        }
        public bool IsSubcontractCostType
        {
            get; set;
        }
        public string CostPerHourText
        {
            get;
            set;
        }
        /// <summary>
        /// Null clears the text to empty. Otherwise the value is rounded to
        /// PCOConstants.DecimalPlaces with Math.Round's default midpoint-to-even rule, formatted
        /// with "0.00" in the current culture and prefixed with "$". For example, 1234.5 becomes
        /// "$1234.50", with no thousands separator. The other currency setters follow the same
        /// pattern.
        /// </summary>
        public decimal? CostPerHour
        {
            get => _costPerHour;
            set
            {
                _costPerHour = value;
                CostPerHourText = _costPerHour.HasValue ? "$" + Math.Round(_costPerHour.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }
        public string CostPerUnitText
        {
            get; set;
        }

        public decimal? CostPerUnit
        {
            get => _costPerUnit;
            set
            {
                _costPerUnit = value;
                CostPerUnitText = _costPerUnit.HasValue ? "$" + Math.Round(_costPerUnit.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }
        public string CostType
        {
            get; set;
        }
        public string CostTypeType
        {
            get; set;
        }
        public string EstimateText
        {
            get;
            set;
        }
        public decimal? Estimate
        {
            get => _estimate;
            set
            {
                _estimate = value;
                EstimateText = _estimate.HasValue ? "$" + Math.Round(_estimate.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }
        public string HoursText
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the other numeric setters, this one applies no rounding or fixed format and keeps
        /// the decimal's own scale, so 8m shows "8" and 7.50m shows "7.50".
        /// </summary>
        public decimal? Hours
        {
            get => _hours;
            set
            {
                _hours = value;
                HoursText = _hours.HasValue ? _hours.ToString() : string.Empty;
            }
        }
        public string HoursPerUnitText
        {
            get;
            set;
        }
        /// <summary>
        /// Uses the same rounding and "0.00" format as the currency setters but without the "$"
        /// prefix; Quantity is formatted the same way.
        /// </summary>
        public decimal? HoursPerUnit
        {
            get => _hoursPerUnit;
            set
            {
                _hoursPerUnit = value;
                HoursPerUnitText = _hoursPerUnit.HasValue ? Math.Round(_hoursPerUnit.Value, PCOConstants.DecimalPlaces).ToString("0.00") ?? "" : string.Empty;
            }
        }
        public string Phase
        {
            get;
            set;
        }
        public string PurchaseOrder
        {
            get; set;
        }
        public string PurchaseOrderAmountText
        {
            get;
            set;
        }
        public decimal? PurchaseOrderAmount
        {
            get => _purchaseOrderAmount;
            set
            {
                _purchaseOrderAmount = value;
                PurchaseOrderAmountText = _purchaseOrderAmount.HasValue ? "$" + Math.Round(_purchaseOrderAmount.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }
        public string PurchaseOrderItem
        {
            get; set;
        }
        public string QuantityText
        {
            get;
            set;
        }
        public decimal? Quantity
        {
            get => _quantity;
            set
            {
                _quantity = value;
                QuantityText = _quantity.HasValue ? Math.Round(_quantity.Value, PCOConstants.DecimalPlaces).ToString("0.00") ?? "" : string.Empty;
            }
        }
        public string Subcontract
        {
            get; set;
        }
        public string SubcontractAmountText
        {
            get;
            set;
        }
        public decimal? SubcontractAmount
        {
            get => _subcontractAmount;
            set
            {
                _subcontractAmount = value;
                SubcontractAmountText = _subcontractAmount.HasValue ? "$" + Math.Round(_subcontractAmount.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }
        public string SubcontractItem
        {
            get; set;
        }
        public string UnitOfMeasure
        {
            get; set;
        }
        public string Vendor
        {
            get; set;
        }
        public Guid Id
        {
            get; set;
        }
        public Guid ClientId
        {
            get; set;
        }
        /// <summary>
        /// Get-only, so it is assigned only in the constructor; Update never changes it or Id.
        /// </summary>
        public Guid ItemId
        {
            get;
        }
        #endregion

        #region Commands
        public ICommand OpenEditCommand
        {
            get;
        }
        public ICommand DeleteItemCommand
        {
            get;
        }
        #endregion

        #region Constructors
        public PCOCostViewModel(PCOCost pcoCost, bool canCreate, ProjectIdentifier projectIdentifier, IChangeMgmtNavigationService navService, IPCOService pcoService, IPageDialogService pageDialogService)
        {
            //Always populate
            Id = pcoCost.Id;
            ClientId = pcoCost.ClientId;
            ItemId = pcoCost.PCOItemId;

            // Update assigns ClientId again, so the assignments above only matter for Id and
            // ItemId, which Update leaves untouched.
            Update(pcoCost);
            CanCreateEdit = canCreate;

            // Both commands capture the pcoCost passed to the constructor, so a later Update with
            // another instance does not change which record is edited or removed.
            OpenEditCommand = new Command(async () => await navService.PushEditCostPage(pcoCost, projectIdentifier));

            DeleteItemCommand = new Command(async () =>
            {
                // The prompt has an empty title and a localized delete-confirmation message for a
                // cost; cancelling returns false and nothing else happens.
                bool shouldDelete = await pageDialogService.DisplayAlertAsync(string.Empty, string.Format(FieldLocalization.DeleteConfirmation_Format, ChangeMgmtLocalization.Cost), FieldLocalization.Delete, FieldLocalization.Cancel);

                if (shouldDelete)
                {
                    // ConfigureAwait(false) lets the rest of the lambda continue off the UI
                    // thread. Nothing after this call touches the view model, so this command does
                    // not itself remove the cell or refresh the list.
                    await pcoService.RemovePCOCost(pcoCost).ConfigureAwait(false);
                }
            });
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reassigns every displayed field from the given record, routing numeric values through
        /// their setters so the Text strings are rebuilt.
        /// </summary>
        public void Update(PCOCost pcoCost)
        {
            ClientId = pcoCost.ClientId;
            CostPerHour = pcoCost.CostPerHour;
            CostPerUnit = pcoCost.CostPerUnit;
            CostType = pcoCost.CostType;
            CostTypeType = pcoCost.CostTypeType;
            Estimate = pcoCost.Estimate;
            Hours = pcoCost.Hours;
            HoursPerUnit = pcoCost.HoursPerUnit;
            Phase = pcoCost.Phase;
            PurchaseOrder = pcoCost.PurchaseOrder;
            PurchaseOrderAmount = pcoCost.PurchaseOrderAmount;
            PurchaseOrderItem = pcoCost.PurchaseOrderItem;
            Quantity = pcoCost.Quantity;
            Subcontract = pcoCost.Subcontract;
            SubcontractAmount = pcoCost.SubcontractAmount;
            SubcontractItem = pcoCost.SubcontractItem;
            UnitOfMeasure = pcoCost.UnitOfMeasure;
            Vendor = pcoCost.Vendor;
            AllowsPOSL = pcoCost.AllowsPOSL;
            IsPurchaseOrderCostType = pcoCost.IsPurchaseOrderCostType;
            IsSubcontractCostType = pcoCost.IsSubcontractCostType;
        }
        #endregion
    }
}
