/*
 * Backs the page for adding or editing a cost on a PCO item: it holds the chosen phase, cost type,
 * unit of measure, vendor, purchase order, subcontract and their items, plus six linked numeric
 * fields, and turns them into a PCOCost that PCOService creates or updates. Initialize reads the
 * current item and, in edit mode, loads the stored cost and fills the fields on the main thread,
 * then asks PCOService whether the project is standalone. Lookup commands open selection pages,
 * and OnNavigatedTo applies whatever selection comes back. Lookup setters clear dependent
 * selections when a parent is cleared or replaced, while the numeric setters recompute each other
 * through Estimate = Quantity * CostPerUnit, HoursPerUnit = CostPerUnit / CostPerHour and Hours =
 * Quantity * HoursPerUnit. Save and GoBackOrCancel branch on edit mode, and the latter asks before
 * discarding unsaved changes.
 */
using Field.Models;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models.Constants;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Interfaces;
using Field.Strings;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    /// <summary>
    /// The class keeps both the lookup objects and a separate display string for each lookup; every
    /// lookup setter copies the lookup's Display into its matching Text property, so the text is
    /// null whenever the lookup is null.
    /// </summary>
    public class PCOAddUpdateCostViewModel : BasePCOSubItemViewModel
    {
        /// <summary>
        /// Only the SelectedPhase and SelectedCostType setters write this flag, through
        /// AllFieldsEntered, so a save is possible once both are chosen, whatever the other fields
        /// hold.
        /// </summary>
        private bool _canSave;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PCOAddUpdateCostViewModel"/> is save button is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if save button is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                // Each setter here returns early on an equal value, so a binding that writes back
                // the same value raises no extra change notification.
                if (value == _canSave)
                    return;

                _canSave = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set once per page load by SetFieldVisibility, from PCOService's answer for the current
        /// project.
        /// </summary>
        private bool _isStandalone;
        public bool IsStandalone
        {
            get => _isStandalone;
            set
            {
                if (value == _isStandalone)
                    return;

                _isStandalone = value;
                RaisePropertyChanged();
            }
        }

        private string _pcoItemDescription;
        public string PCOItemDescription
        {
            get => _pcoItemDescription;
            set
            {
                if (string.Equals(_pcoItemDescription, value, StringComparison.Ordinal))
                    return;

                _pcoItemDescription = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors whether SelectedPhase is non-null; the SelectedPhase setter reads it straight
        /// after writing it to decide whether to clear the cost type.
        /// </summary>
        private bool _phaseIsSelected = false;
        public bool PhaseIsSelected
        {
            get => _phaseIsSelected;
            set
            {
                if (value == _phaseIsSelected)
                    return;

                _phaseIsSelected = value;
                RaisePropertyChanged();
            }
        }

        private bool _vendorIsSelected = false;
        public bool VendorIsSelected
        {
            get => _vendorIsSelected;
            set
            {
                if (value == _vendorIsSelected)
                    return;

                _vendorIsSelected = value;
                RaisePropertyChanged();
            }
        }

        private bool _purchaseOrderIsSelected = false;
        public bool PurchaseOrderIsSelected
        {
            get => _purchaseOrderIsSelected;
            set
            {
                if (value == _purchaseOrderIsSelected)
                    return;

                _purchaseOrderIsSelected = value;
                RaisePropertyChanged();
            }
        }

        private bool _subcontractIsSelected = false;
        public bool SubcontractIsSelected
        {
            get => _subcontractIsSelected;
            set
            {
                if (value == _subcontractIsSelected)
                    return;

                _subcontractIsSelected = value;
                RaisePropertyChanged();
            }
        }

        private bool _isEditMode;
        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                if (value == _isEditMode)
                    return;

                _isEditMode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The chosen phase; the cost type lookup is filtered by its Id, so changing the phase
        /// invalidates any cost type already chosen.
        /// </summary>
        private PCOLookupPhase _selectedPhase;
        public PCOLookupPhase SelectedPhase
        {
            get { return _selectedPhase; }
            set
            {
                if (Equals(_selectedPhase, value)) return;

                // The previous phase is kept so its Id can be compared with the new one below;
                // when there was no previous phase, as on the first pick or during FillValues, the
                // cost type is left alone.
                PCOLookupPhase currentSelectedPurchaseOrder = null;
                if (_selectedPhase != null)
                {
                    currentSelectedPurchaseOrder = _selectedPhase;
                }

                _selectedPhase = value;
                RaisePropertyChanged();
                // CanSave is computed while the old cost type is still set; when the phase
                // changes, the reset below runs the SelectedCostType setter, which recomputes
                // CanSave to false, so the final value is still right.
                CanSave = AllFieldsEntered();
                PhaseIsSelected = _selectedPhase != null;
                SelectedPhaseText = _selectedPhase?.Display;

                // Reset the cost type field if the phase was cleared or differs from the previous one
                if (!PhaseIsSelected || (currentSelectedPurchaseOrder != null && currentSelectedPurchaseOrder.Id != _selectedPhase.Id))
                {
                    // Setting the property rather than the field runs the cost type setter's own
                    // cascade, which in turn clears the purchase order, subcontract and their
                    // items.
                    SelectedCostType = null;
                }
            }
        }

        private string _selectedPhaseText;
        public string SelectedPhaseText
        {
            get { return _selectedPhaseText; }
            set
            {
                if (string.Equals(_selectedPhaseText, value, StringComparison.Ordinal)) return;

                _selectedPhaseText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The chosen cost type; its Type decides which of the purchase order and subcontract
        /// branches apply, and its Id filters the item lookups.
        /// </summary>
        private PCOLookupCostType _selectedCostType;
        public PCOLookupCostType SelectedCostType
        {
            get { return _selectedCostType; }
            set
            {
                if (Equals(_selectedCostType, value)) return;

                PCOLookupCostType currentSelectedCostType = null;
                if (_selectedCostType != null)
                {
                    currentSelectedCostType = _selectedCostType;
                }

                _selectedCostType = value;

                // IsPurchaseOrderCostType, AllowsPOSL and IsSubcontractCostType are computed from
                // SelectedCostType and have no setters, so their notifications must be raised here
                // or the bound view would keep showing the old state.
                RaisePropertyChanged(nameof(IsPurchaseOrderCostType));
                RaisePropertyChanged(nameof(AllowsPOSL));
                RaisePropertyChanged(nameof(IsSubcontractCostType));
                RaisePropertyChanged();

                // For example, with a phase chosen, picking a cost type turns CanSave true;
                // clearing it turns CanSave false.
                CanSave = AllFieldsEntered();
                SelectedCostTypeText = _selectedCostType?.Display;

                // Reset the related fields if the cost type was cleared or differs from the previous one
                if (_selectedCostType == null || (currentSelectedCostType != null && currentSelectedCostType.Id != _selectedCostType.Id))
                {
                    // Items depend on both the parent and the cost type (their lookups pass the
                    // cost type Id), so all four selections are cleared together when the cost
                    // type goes away or changes to a different Id.
                    SelectedPurchaseOrder = null;
                    SelectedPurchaseOrderItem = null;
                    SelectedSubcontract = null;
                    SelectedSubcontractItem = null;
                }
            }
        }

        private string _selectedCostTypeText;
        public string SelectedCostTypeText
        {
            get { return _selectedCostTypeText; }
            set
            {
                if (string.Equals(_selectedCostTypeText, value, StringComparison.Ordinal)) return;

                _selectedCostTypeText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Case-insensitive match of the cost type's Type against the material constant; a null
        /// cost type or Type makes string.Compare return non-zero, so the result is false.
        /// </summary>
        public bool IsPurchaseOrderCostType => string.Compare(SelectedCostType?.Type, ChangeMgmtConstants.POSLCostTypes.Material, true) == 0;
        public bool IsSubcontractCostType => string.Compare(SelectedCostType?.Type, ChangeMgmtConstants.POSLCostTypes.Subcontract, true) == 0;
        /// <summary>
        /// True for either the material or the subcontract type; gates the vendor, purchase order
        /// and subcontract logic in FillValues, AssignPOSLFields and AnyChangesForEdit.
        /// </summary>
        public bool AllowsPOSL => IsPurchaseOrderCostType || IsSubcontractCostType;

        /// <summary>
        /// Unlike phase and cost type, the unit of measure has no dependents and does not affect
        /// CanSave.
        /// </summary>
        private PCOLookup _selectedUnitOfMeasure;
        public PCOLookup SelectedUnitOfMeasure
        {
            get { return _selectedUnitOfMeasure; }
            set
            {
                if (Equals(_selectedUnitOfMeasure, value)) return;

                _selectedUnitOfMeasure = value;
                RaisePropertyChanged();
                SelectedUnitOfMeasureText = _selectedUnitOfMeasure?.Display;
            }
        }

        private string _selectedUnitOfMeasureText;
        public string SelectedUnitOfMeasureText
        {
            get { return _selectedUnitOfMeasureText; }
            set
            {
                if (string.Equals(_selectedUnitOfMeasureText, value, StringComparison.Ordinal)) return;

                _selectedUnitOfMeasureText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Backing fields for the six numeric values keep full precision; only the getters round,
        /// so intermediate results such as 1/3 are not cut short before they are used in other
        /// calculations.
        /// </summary>
        private decimal? _costPerUnit;
        /// <summary>
        /// Gets or sets the cost per unit.
        /// </summary>
        /// <value>
        /// The cost per unit.
        /// </value>
        public decimal? CostPerUnit
        {
            // Math.Round with no mode uses banker's rounding, so 2.345675 shows as 2.34568.
            get => _costPerUnit.HasValue ? (decimal?)Math.Round(_costPerUnit.Value, 5) : null;
            set
            {
                // The guard compares the rounded getter, not the field, so a binding that echoes
                // back the shown value (say 0.33 while the field holds 0.333333) returns here and
                // keeps the unrounded field.
                if (Equals(CostPerUnit, value))
                    return;

                _costPerUnit = value;
                // Derived values are written to backing fields rather than through their
                // properties so the other setters' back-calculations do not run; for example,
                // Quantity 10 and CostPerUnit 25 give an Estimate of 250.
                if (_quantity.HasValue && _costPerUnit.HasValue)
                {
                    _estimate = _quantity * _costPerUnit;
                    SetPOSLAmount();
                    RaisePropertyChanged(nameof(Estimate));
                }
                // The zero check prevents a decimal DivideByZeroException; with CostPerUnit 25 and
                // CostPerHour 50, HoursPerUnit becomes 0.5.
                if (_costPerUnit.HasValue && (_costPerHour.HasValue && _costPerHour != 0))
                {
                    _hoursPerUnit = _costPerUnit / _costPerHour;
                    RaisePropertyChanged(nameof(HoursPerUnit));
                }
                // Hours follows from the possibly just-updated HoursPerUnit; continuing the
                // example, 10 * 0.5 gives 5 hours.
                if (_quantity.HasValue && _hoursPerUnit.HasValue)
                {
                    _hours = _quantity * _hoursPerUnit;
                    RaisePropertyChanged(nameof(Hours));
                }
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// The rate per hour ties the cost figures to the hour figures: CostPerUnit = HoursPerUnit
        /// * CostPerHour.
        /// </summary>
        private decimal? _costPerHour;
        /// <summary>
        /// Gets or sets the cost per hour.
        /// </summary>
        /// <value>
        /// The cost per hour.
        /// </value>
        public decimal? CostPerHour
        {
            // Rounded to five decimal places, as CostPerUnit is.
            get => _costPerHour.HasValue ? (decimal?)Math.Round(_costPerHour.Value, 5) : null;
            set
            {
                if (Equals(CostPerHour, value))
                    return;

                _costPerHour = value;
                // A new rate rescales the cost per unit only when hours per unit are already known
                // and non-zero; for example, HoursPerUnit 0.5 and CostPerHour 60 give CostPerUnit
                // 30.
                if (_hoursPerUnit.HasValue && _hoursPerUnit != 0 && _costPerHour.HasValue)
                {
                    _costPerUnit = _hoursPerUnit * _costPerHour;
                    RaisePropertyChanged(nameof(CostPerUnit));
                }
                // With Quantity 10 and the new CostPerUnit 30, Estimate becomes 300; Hours is left
                // as it was, since hours per unit did not change.
                if (_quantity.HasValue && _costPerUnit.HasValue)
                {
                    _estimate = _quantity * _costPerUnit;
                    SetPOSLAmount();
                    RaisePropertyChanged(nameof(Estimate));
                }
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Shown to two decimal places; an HoursPerUnit of 1/3 shows as 0.33.
        /// </summary>
        private decimal? _hoursPerUnit;
        /// <summary>
        /// Gets or sets the hours per unit.
        /// </summary>
        /// <value>
        /// The hours per unit.
        /// </value>
        public decimal? HoursPerUnit
        {
            get => _hoursPerUnit.HasValue ? (decimal?)Math.Round(_hoursPerUnit.Value, 2) : null;
            set
            {
                if (Equals(HoursPerUnit, value))
                    return;

                _hoursPerUnit = value;
                // Hours first, then cost per unit, then the estimate, so each step reads values
                // the earlier steps have already updated.
                if (_quantity.HasValue && _hoursPerUnit.HasValue)
                {
                    _hours = _quantity * _hoursPerUnit;
                    RaisePropertyChanged(nameof(Hours));
                }
                // For example, HoursPerUnit 0.8 and CostPerHour 50 give CostPerUnit 40.
                if (_hoursPerUnit.HasValue && (_costPerHour.HasValue && _costPerHour != 0))
                {
                    _costPerUnit = _hoursPerUnit * _costPerHour;
                    RaisePropertyChanged(nameof(CostPerUnit));
                }
                // Continuing the example, Quantity 10 and CostPerUnit 40 give an Estimate of 400.
                if (_quantity.HasValue && _costPerUnit.HasValue)
                {
                    _estimate = _quantity * _costPerUnit;
                    SetPOSLAmount();
                    RaisePropertyChanged(nameof(Estimate));
                }
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Entering hours drives the chain backward through HoursPerUnit and CostPerUnit to the
        /// estimate.
        /// </summary>
        private decimal? _hours;
        /// <summary>
        /// Gets or sets the hours.
        /// </summary>
        /// <value>
        /// The hours.
        /// </value>
        public decimal? Hours
        {
            get => _hours.HasValue ? (decimal?)Math.Round(_hours.Value, 2) : null;
            set
            {
                if (Equals(Hours, value))
                    return;

                _hours = value;
                // Quantity must be non-zero to divide; for example, Hours 8 and Quantity 10 give
                // HoursPerUnit 0.8.
                if (_hours.HasValue && (_quantity.HasValue && _quantity != 0))
                {
                    _hoursPerUnit = _hours / _quantity;
                    RaisePropertyChanged(nameof(HoursPerUnit));
                }
                // Continuing the example, HoursPerUnit 0.8 and CostPerHour 50 give CostPerUnit 40.
                if (_hoursPerUnit.HasValue && (_costPerHour.HasValue && _costPerHour != 0))
                {
                    _costPerUnit = _hoursPerUnit * _costPerHour; 
                    RaisePropertyChanged(nameof(CostPerUnit));
                }
                // This step reads the rounded Quantity and CostPerUnit getters rather than the
                // fields, so the estimate uses CostPerUnit to five decimal places; in the example,
                // 10 * 40 gives 400.
                if (Quantity.HasValue && CostPerUnit.HasValue)
                {
                    _estimate = _quantity * CostPerUnit;
                    SetPOSLAmount();
                    RaisePropertyChanged(nameof(Estimate));
                }
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Quantity is shown to three decimal places and scales both the estimate and the hours.
        /// </summary>
        private decimal? _quantity;
        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public decimal? Quantity
        {
            // Banker's rounding to three places, so 1.2345 shows as 1.234.
            get => _quantity.HasValue ? (decimal?)Math.Round(_quantity.Value, 3) : null;
            set
            {
                if (Equals(Quantity, value))
                    return;

                _quantity = value;
                // A new quantity keeps the per-unit figures and rescales the totals; for example,
                // changing Quantity from 10 to 12 with CostPerUnit 25 moves the Estimate from 250
                // to 300.
                if (_quantity.HasValue && _costPerUnit.HasValue)
                {
                    _estimate = _quantity * _costPerUnit;
                    SetPOSLAmount();
                    RaisePropertyChanged(nameof(Estimate));
                }
                // With HoursPerUnit 0.5, the same change moves Hours from 5 to 6.
                if (_quantity.HasValue && _hoursPerUnit.HasValue)
                {
                    _hours = _quantity * _hoursPerUnit;
                    RaisePropertyChanged(nameof(Hours));
                }
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Shown to two decimal places with banker's rounding, so 0.125 shows as 0.12.
        /// </summary>
        private decimal? _estimate;
        /// <summary>
        /// Gets or sets the estimate.
        /// </summary>
        /// <value>
        /// The estimate.
        /// </value>
        public decimal? Estimate
        {
            // Setting the estimate directly works backward to the per-unit values and is the only
            // numeric setter that calls SetPOSLAmount even when nothing is recomputed.
            get => _estimate.HasValue ? (decimal?)Math.Round(_estimate.Value, 2) : null;
            set
            {
                if (Equals(Estimate, value))
                    return;

                _estimate = value;
                // For example, an Estimate of 300 with Quantity 10 gives CostPerUnit 30; with a
                // zero or empty quantity the cost per unit is left unchanged.
                if (_estimate.HasValue && (_quantity.HasValue && _quantity != 0))
                {
                    _costPerUnit = _estimate / _quantity;
                    RaisePropertyChanged(nameof(CostPerUnit));
                }
                // Continuing the example, CostPerUnit 30 and CostPerHour 50 give HoursPerUnit 0.6.
                if (_costPerUnit.HasValue && (_costPerHour.HasValue && _costPerHour != 0))
                {
                    _hoursPerUnit = _costPerUnit / _costPerHour;
                    RaisePropertyChanged(nameof(HoursPerUnit));
                }
                // Then Hours = 0.6 * 10 = 6.
                if (_hoursPerUnit.HasValue && _quantity.HasValue)
                {
                    _hours = _hoursPerUnit * _quantity;
                    RaisePropertyChanged(nameof(Hours));
                }
                // Fills the purchase order or subcontract amount from the new estimate only if
                // that amount is still empty.
                SetPOSLAmount();
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The chosen vendor; the purchase order and subcontract lookups are filtered by its Id, so
        /// changing it invalidates all four dependent selections.
        /// </summary>
        private PCOLookup _selectedVendor;
        public PCOLookup SelectedVendor
        {
            get { return _selectedVendor; }
            set
            {
                if (Equals(_selectedVendor, value)) return;

                PCOLookup currentSelectedVendor = null;
                if (_selectedVendor != null)
                {
                    currentSelectedVendor = _selectedVendor;
                }

                _selectedVendor = value;   
                RaisePropertyChanged();
                // VendorIsSelected is updated before the reset check below, which reads it.
                VendorIsSelected = _selectedVendor != null;
                SelectedVendorText = _selectedVendor?.Display;

                // Reset the related fields if the vendor was cleared or differs from the previous one
                if (!VendorIsSelected || (currentSelectedVendor != null && currentSelectedVendor.Id != _selectedVendor.Id))
                {
                    // The vendor setter clears both the purchase order and the subcontract chains,
                    // whichever one the cost type uses.
                    SelectedPurchaseOrder = null;
                    SelectedPurchaseOrderItem = null;
                    SelectedSubcontract = null;
                    SelectedSubcontractItem = null;
                }
            }
        }

        private string _selectedVendorText;
        public string SelectedVendorText
        {
            get { return _selectedVendorText; }
            set
            {
                if (string.Equals(_selectedVendorText, value, StringComparison.Ordinal)) return;

                _selectedVendorText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The chosen purchase order; its Id filters the purchase order item lookup.
        /// </summary>
        private PCOLookup _selectedPurchaseOrder;
        public PCOLookup SelectedPurchaseOrder
        {
            get { return _selectedPurchaseOrder; }
            set
            {
                if (Equals(_selectedPurchaseOrder, value)) return;

                PCOLookup currentSelectedPurchaseOrder = null;
                if (_selectedPurchaseOrder != null)
                {
                    currentSelectedPurchaseOrder = _selectedPurchaseOrder;
                }

                _selectedPurchaseOrder = value;
                RaisePropertyChanged();
                // PurchaseOrderIsSelected must be set before SetPOSLAmount, which only fills the
                // amount when a purchase order is selected.
                PurchaseOrderIsSelected = _selectedPurchaseOrder != null;
                SelectedPurchaseOrderText = _selectedPurchaseOrder?.Display;
                // On a first pick, an empty PurchaseOrderAmount is seeded from the current
                // Estimate, e.g. 250; a value already there is kept.
                SetPOSLAmount();
                
                // Reset the related field if the purchase order was cleared or differs from the previous one
                if (!PurchaseOrderIsSelected || (currentSelectedPurchaseOrder != null && currentSelectedPurchaseOrder.Id != _selectedPurchaseOrder.Id))
                {
                    // Only the item is cleared here; PurchaseOrderAmount keeps its value when the
                    // purchase order changes.
                    SelectedPurchaseOrderItem = null;
                }
            }
        }

        private string _selectedPurchaseOrderText;
        public string SelectedPurchaseOrderText
        {
            get { return _selectedPurchaseOrderText; }
            set
            {
                if (string.Equals(_selectedPurchaseOrderText, value, StringComparison.Ordinal)) return;

                _selectedPurchaseOrderText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Amount for the purchase order line; it is filled automatically only while empty (see
        /// SetPOSLAmount) and otherwise edited or loaded directly.
        /// </summary>
        public decimal? _purchaseOrderAmount;
        /// <summary>
        /// Gets or sets the purchase order amount.
        /// </summary>
        /// <value>
        /// The purchase order amount.
        /// </value>
        public decimal? PurchaseOrderAmount
        {
            // Rounded to two places, as Estimate is.
            get => _purchaseOrderAmount.HasValue ? (decimal?)Math.Round(_purchaseOrderAmount.Value, 2) : null;
            set
            {
                if (Equals(PurchaseOrderAmount, value))
                    return;

                _purchaseOrderAmount = value;
                RaisePropertyChanged();
            }
        }

        #region PO SL Item

        /// <summary>
        /// The purchase order item has no dependents, so its setter only updates the display text.
        /// </summary>
        private PCOLookup _selectedPurchaseOrderItem;
        public PCOLookup SelectedPurchaseOrderItem
        {
            get { return _selectedPurchaseOrderItem; }
            set
            {
                if (Equals(_selectedPurchaseOrderItem, value)) return;

                _selectedPurchaseOrderItem = value;
                RaisePropertyChanged();
                SelectedPurchaseOrderItemText = _selectedPurchaseOrderItem?.Display;
            }
        }

        private string _selectedPurchaseOrderItemText;
        public string SelectedPurchaseOrderItemText
        {
            get { return _selectedPurchaseOrderItemText; }
            set
            {
                if (string.Equals(_selectedPurchaseOrderItemText, value, StringComparison.Ordinal)) return;

                _selectedPurchaseOrderItemText = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// The chosen subcontract; it mirrors the purchase order setter: its Id filters the
        /// subcontract item lookup, and picking one can seed SubcontractAmount.
        /// </summary>
        private PCOLookup _selectedSubcontract;
        public PCOLookup SelectedSubcontract
        {
            get { return _selectedSubcontract; }
            set
            {
                if (Equals(_selectedSubcontract, value)) return;

                PCOLookup currentSelectedSubcontract = null;
                if (_selectedSubcontract != null)
                {
                    currentSelectedSubcontract = _selectedSubcontract;
                }

                _selectedSubcontract = value;
                RaisePropertyChanged();
                SubcontractIsSelected = _selectedSubcontract != null;
                SelectedSubcontractText = _selectedSubcontract?.Display;
                // SubcontractIsSelected is set first, because SetPOSLAmount only fills the amount
                // when a subcontract is selected.
                SetPOSLAmount();

                // Reset the related field if the subcontract was cleared or differs from the previous one
                if (!SubcontractIsSelected || (currentSelectedSubcontract != null && currentSelectedSubcontract.Id != _selectedSubcontract.Id))
                {
                    // Only the item is cleared; SubcontractAmount is kept.
                    SelectedSubcontractItem = null;
                }
            }
        }

        private string _selectedSubcontractText;
        public string SelectedSubcontractText
        {
            get { return _selectedSubcontractText; }
            set
            {
                if (string.Equals(_selectedSubcontractText, value, StringComparison.Ordinal)) return;

                _selectedSubcontractText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Amount for the subcontract line; it follows the same fill-while-empty rule as
        /// PurchaseOrderAmount.
        /// </summary>
        public decimal? _subcontractAmount;
        /// <summary>
        /// Gets or sets the subcontract amount.
        /// </summary>
        /// <value>
        /// The subcontract amount.
        /// </value>
        public decimal? SubcontractAmount
        {
            get => _subcontractAmount.HasValue ? (decimal?)Math.Round(_subcontractAmount.Value, 2) : null;
            set
            {
                if (Equals(SubcontractAmount, value))
                    return;
                
                _subcontractAmount = value;
                RaisePropertyChanged();
            }
        }

        #region Sub SL Item

        private PCOLookup _selectedSubcontractItem;
        public PCOLookup SelectedSubcontractItem
        {
            get { return _selectedSubcontractItem; }
            set
            {
                if (Equals(_selectedSubcontractItem, value)) return;

                _selectedSubcontractItem = value;
                RaisePropertyChanged();
                SelectedSubcontractItemText = _selectedSubcontractItem?.Display;
            }
        }

        private string _selectedSubcontractItemText;
        public string SelectedSubcontractItemText
        {
            get { return _selectedSubcontractItemText; }
            set
            {
                if (string.Equals(_selectedSubcontractItemText, value, StringComparison.Ordinal)) return;

                _selectedSubcontractItemText = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// The eight lookup commands are assigned once in the constructor; each opens a selection
        /// page, and the result comes back through OnNavigatedTo.
        /// </summary>
        private ICommand _openPhaseSelectionCommand;
        public ICommand OpenPhaseSelectionCommand
        {
            get => _openPhaseSelectionCommand;
            set
            {
                if (Equals(_openPhaseSelectionCommand, value))
                    return;

                _openPhaseSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openCostTypeSelectionCommand;
        public ICommand OpenCostTypeSelectionCommand
        {
            get => _openCostTypeSelectionCommand;
            set
            {
                if (Equals(_openCostTypeSelectionCommand, value))
                    return;

                _openCostTypeSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openUnitOfMeasureSelectionCommand;
        public ICommand OpenUnitOfMeasureSelectionCommand
        {
            get => _openUnitOfMeasureSelectionCommand;
            set
            {
                if (Equals(_openUnitOfMeasureSelectionCommand, value))
                    return;

                _openUnitOfMeasureSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openVendorSelectionCommand;
        public ICommand OpenVendorSelectionCommand
        {
            get => _openVendorSelectionCommand;
            set
            {
                if (Equals(_openVendorSelectionCommand, value))
                    return;

                _openVendorSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openPurchaseOrderSelectionCommand;
        public ICommand OpenPurchaseOrderSelectionCommand
        {
            get => _openPurchaseOrderSelectionCommand;
            set
            {
                if (Equals(_openPurchaseOrderSelectionCommand, value))
                    return;

                _openPurchaseOrderSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openPurchaseOrderItemSelectionCommand;
        public ICommand OpenPurchaseOrderItemSelectionCommand
        {
            get => _openPurchaseOrderItemSelectionCommand;
            set
            {
                if (Equals(_openPurchaseOrderItemSelectionCommand, value))
                    return;

                _openPurchaseOrderItemSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openSubcontractSelectionCommand;
        public ICommand OpenSubcontractSelectionCommand
        {
            get => _openSubcontractSelectionCommand;
            set
            {
                if (Equals(_openSubcontractSelectionCommand, value))
                    return;

                _openSubcontractSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openSubcontractItemSelectionCommand;
        public ICommand OpenSubcontractItemSelectionCommand
        {
            get => _openSubcontractItemSelectionCommand;
            set
            {
                if (Equals(_openSubcontractItemSelectionCommand, value))
                    return;

                _openSubcontractItemSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The item the cost belongs to; read from the CurrentItem parameter and needed by
        /// SaveForCreate for the PCO and item identifiers.
        /// </summary>
        PCOItem _pcoItem;
        /// <summary>
        /// The cost loaded in edit mode; it stays as loaded and is the baseline for
        /// AnyChangesForEdit and the original passed to UpdatePCOCost. It is null in create mode or
        /// when no cost with the given Id was found.
        /// </summary>
        PCOCost _pcoCost;
        /// <summary>
        /// Starts with the new-cost title; FillValues switches it to the edit title.
        /// </summary>
        private string _title = ChangeMgmtLocalization.NewCost;

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                _title = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// No code here assigns this command, so the property is null unless set elsewhere.
        /// </summary>
        private ICommand _saveAndAddAnotherAddOnCommand;
        public ICommand SaveAndAddAnotherAddOnCommand
        {
            get => _saveAndAddAnotherAddOnCommand;
            set
            {
                if (Equals(_saveAndAddAnotherAddOnCommand, value)) return;

                _saveAndAddAnotherAddOnCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Dependencies go to the base view model; the constructor only wires the lookup commands.
        /// </summary>
        public PCOAddUpdateCostViewModel(INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger)
        {
            // The phase and unit of measure lookups take no filter.
            OpenPhaseSelectionCommand = new Command(async () => await OpenLookupSelection(ChangeMgmtNavParams.PhaseLookup, ChangeLookupTypes.Phase));
            // The current phase Id is read when the command runs, not when it is created, so the
            // cost type list follows the latest phase; it passes null if no phase is chosen.
            OpenCostTypeSelectionCommand = new Command(async () => await OpenLookupSelection(ChangeMgmtNavParams.CostTypeLookup, ChangeLookupTypes.CostType, _selectedPhase?.Id));
            OpenUnitOfMeasureSelectionCommand = new Command(async () => await OpenLookupSelection(ChangeMgmtNavParams.UnitOfMeasureLookup, ChangeLookupTypes.UnitOfMeasure));
            OpenVendorSelectionCommand = new Command(async () => await OpenLookupSelection(ChangeMgmtNavParams.VendorLookup, ChangeLookupTypes.Vendor));
            // Purchase orders and subcontracts are both filtered by the chosen vendor's Id as a
            // string, or null when no vendor is chosen.
            OpenPurchaseOrderSelectionCommand = new Command(async () => 
                await OpenLookupSelection(ChangeMgmtNavParams.PurchaseOrderLookup, ChangeLookupTypes.PurchaseOrder, _selectedVendor?.Id.ToString()));
            // Purchase order items take two filters: the chosen purchase order's Id and the chosen
            // cost type's Id.
            OpenPurchaseOrderItemSelectionCommand = new Command(async () =>
               await OpenLookupSelection(ChangeMgmtNavParams.PurchaseOrderItemLookup, ChangeLookupTypes.PurchaseOrderItem, _selectedPurchaseOrder?.Id.ToString(), _selectedCostType?.Id.ToString()));
            OpenSubcontractSelectionCommand = new Command(async () =>
                await OpenLookupSelection(ChangeMgmtNavParams.SubcontractLookup, ChangeLookupTypes.Subcontract, _selectedVendor?.Id.ToString()));
            // Subcontract items are filtered the same way, by subcontract Id and cost type Id.
            OpenSubcontractItemSelectionCommand = new Command(async () =>
               await OpenLookupSelection(ChangeMgmtNavParams.SubcontractItemLookup, ChangeLookupTypes.SubcontractItem, _selectedSubcontract?.Id.ToString(), _selectedCostType?.Id.ToString()));
        }
               
        /// <summary>
        /// Reads the project and current item, fills edit values, then sets field visibility;
        /// because this is async void, callers do not wait for the awaited steps to finish.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Stored for Save, which passes it to the create and update calls.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // The item description is shown as context whenever an item is passed, in both create
            // and edit mode.
            if (parameters.TryGetParameter("CurrentItem", out PCOItem pcoItem))
            {
                _pcoItem = pcoItem;
                PCOItemDescription = _pcoItem.Description;
            }

            // ConfigureAwait(false) lets later code run off the UI thread, which is why FillValues
            // and SetFieldVisibility switch to the main thread before setting bound properties.
            await FillValues(parameters).ConfigureAwait(false);
            await SetFieldVisibility(_projectIdentifier).ConfigureAwait(false);
        }

        /// <summary>
        /// Applies lookup results passed back from a selection page; each key is checked
        /// separately, so only the lookup that returned a value changes.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Parents are applied before children (phase before cost type, vendor before purchase
            // order and subcontract, each before its item), so when several results arrive
            // together, a parent's reset cannot wipe out a child that was set in the same pass.
            if (parameters.TryGetParameter(ChangeMgmtNavParams.PhaseLookup, out PCOLookupPhase phase))
            {
                SelectedPhase = phase;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.CostTypeLookup, out PCOLookupCostType costType))
            {
                SelectedCostType = costType;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.UnitOfMeasureLookup, out PCOLookup uom))
            {
                SelectedUnitOfMeasure = uom;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.VendorLookup, out PCOLookup vendor))
            {
                SelectedVendor = vendor;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.PurchaseOrderLookup, out PCOLookup po))
            {
                SelectedPurchaseOrder = po;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.PurchaseOrderItemLookup, out PCOLookup poItem))
            {
                SelectedPurchaseOrderItem = poItem;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.SubcontractLookup, out PCOLookup subcontract))
            {
                SelectedSubcontract = subcontract;
            }

            if (parameters.TryGetParameter(ChangeMgmtNavParams.SubcontractItemLookup, out PCOLookup subItem))
            {
                SelectedSubcontractItem = subItem;
            }
        }

        /// <summary>
        /// Runs after FillValues in Initialize; the service call runs off the UI thread and only
        /// the assignment is sent to the main thread.
        /// </summary>
        protected async Task SetFieldVisibility(ProjectIdentifier projectIdentifier)
        {
            bool standalone = await PCOService.IsStandalone(projectIdentifier.ProjectId).ConfigureAwait(false);
            // Setting a bound property raises PropertyChanged, which must happen on the main
            // thread for the view.
            await Device.InvokeOnMainThreadAsync(() => IsStandalone = standalone);
        }

        /// <summary>
        /// Initial values for editing
        /// </summary>
        /// <returns>The values.</returns>
        /// <param name="parameters">Parameters.</param>
        private async Task FillValues(INavigationParameters parameters)
        {
            // Edit mode applies only when EditMode is true and a cost item Guid is present;
            // otherwise the page stays in create mode and this method does nothing.
            if ((parameters.TryGetParameter(CreateEditNavParams.EditMode, out bool isEditMode) && isEditMode)
                 && parameters.TryGetParameter(ChangeMgmtNavParams.CostItemId, out Guid itemId))
            {
                // Title and IsEditMode are set before the cost is fetched, so edit mode holds even
                // if GetCostById returns null, in which case Save does nothing.
                Title = ChangeMgmtLocalization.EditCost;
                IsEditMode = isEditMode;
                _pcoCost = await PCOService.GetCostById(itemId).ConfigureAwait(false);

                if (_pcoCost != null)
                {
                    // All bound properties are set in one main-thread callback, because the
                    // awaited fetch above may have finished on another thread.
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        // Phase is set first; the setter sees no previous phase, so it does not
                        // clear a cost type.
                        SelectedPhase = _pcoCost.Phase != null ? new PCOLookupPhase
                        {
                            Id = _pcoCost.PhaseId,
                            Display = _pcoCost.Phase
                        } : null;

                        // Setting the cost type through its property updates the material and
                        // subcontract flags that the POSL branch below reads.
                        SelectedCostType = _pcoCost.CostType != null ? new PCOLookupCostType
                        {
                            Id = _pcoCost.CostTypeId,
                            Display = _pcoCost.CostType,
                            Code = _pcoCost.CostTypeCode,
                            Type = _pcoCost.CostTypeType
                        } : null;

                        SelectedUnitOfMeasure = _pcoCost.UnitOfMeasure != null ? new PCOLookup
                        {
                            Id = _pcoCost.UnitOfMeasureId,
                            Display = _pcoCost.UnitOfMeasure
                        } : null;

                        // Numbers go straight into backing fields so the setters' recalculations
                        // do not overwrite stored values with values derived from half-loaded
                        // data; for example, setting Quantity first would compute an Estimate from
                        // a CostPerUnit not yet loaded.
                        _quantity = _pcoCost.Quantity;
                        _hours = _pcoCost.Hours;
                        _costPerUnit = _pcoCost.CostPerUnit;
                        _costPerHour = _pcoCost.CostPerHour;
                        _hoursPerUnit = _pcoCost.HoursPerUnit;
                        _estimate = _pcoCost.Estimate;

                        // The vendor, purchase order and subcontract data is loaded only for
                        // material or subcontract cost types, and each child only when its parent
                        // was set, matching what AssignPOSLFields saves.
                        if (AllowsPOSL)
                        {
                            SelectedVendor = _pcoCost.Vendor != null ? new PCOLookup
                            {
                                Id = _pcoCost.VendorId,
                                Display = _pcoCost.Vendor
                            } : null;

                            // Setting the vendor through its property cleared nothing, as there
                            // was no previous vendor, so the children can now be assigned.
                            if (VendorIsSelected)
                            {
                                if (IsPurchaseOrderCostType)
                                {
                                    // Picking the purchase order runs SetPOSLAmount, which seeds
                                    // an empty PurchaseOrderAmount with the already-loaded
                                    // estimate.
                                    SelectedPurchaseOrder = _pcoCost.PurchaseOrder != null ? new PCOLookup
                                    {
                                        Id = _pcoCost.PurchaseOrderId,
                                        Display = _pcoCost.PurchaseOrder
                                    } : null;

                                    if (PurchaseOrderIsSelected)
                                    {
                                        SelectedPurchaseOrderItem = _pcoCost.PurchaseOrderItem != null ? new PCOLookup
                                        {
                                            Id = _pcoCost.PurchaseOrderItemId,
                                            Display = _pcoCost.PurchaseOrderItem
                                        } : null;
                                    }

                                    // Overrides that seeded value: a stored amount of 180 with an
                                    // estimate of 250 ends as 180; with no stored amount it is
                                    // 250, and with neither it is 0.
                                    PurchaseOrderAmount = _pcoCost.PurchaseOrderAmount ?? _pcoCost.Estimate ?? 0;
                                }
                                else if (IsSubcontractCostType)
                                {
                                    // This inner check repeats the else-if condition, so its body
                                    // always runs when reached.
                                    if (IsSubcontractCostType)
                                    {
                                        SelectedSubcontract = _pcoCost.Subcontract != null ? new PCOLookup
                                        {
                                            Id = _pcoCost.SubcontractId,
                                            Display = _pcoCost.Subcontract
                                        } : null;

                                        if (SubcontractIsSelected)
                                        {
                                            SelectedSubcontractItem = _pcoCost.SubcontractItem != null ? new PCOLookup
                                            {
                                                Id = _pcoCost.SubcontractItemId,
                                                Display = _pcoCost.SubcontractItem
                                            } : null;
                                        }

                                        // Same as for purchase orders: the stored amount, else the
                                        // estimate, else 0, replacing whatever SetPOSLAmount
                                        // seeded.
                                        SubcontractAmount = _pcoCost.SubcontractAmount ?? _pcoCost.Estimate ?? 0;
                                    }
                                }
                            }
                        }

                        // Notify the view of the values assigned directly to the backing fields above
                        RaisePropertyChanged(nameof(Quantity));
                        // Rounded getters are what the view receives, so stored values with more
                        // decimals show rounded.
                        RaisePropertyChanged(nameof(Hours));
                        RaisePropertyChanged(nameof(CostPerUnit));
                        RaisePropertyChanged(nameof(CostPerHour));
                        RaisePropertyChanged(nameof(HoursPerUnit));
                        RaisePropertyChanged(nameof(Estimate));

                    });


                }
            }
        }

        /// <summary>
        /// Edit mode updates the loaded cost and saves nothing when none was found; create mode
        /// adds a new cost under the current item, which must have been passed as CurrentItem.
        /// </summary>
        protected override async Task Save()
        {
            // Create mode always saves; edit mode saves only when a cost was loaded.
            if (!IsEditMode)
            {
                await SaveForCreate().ConfigureAwait(false);
            }
            else if (_pcoCost != null)
            {
                await SaveForEdit().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Goes back, asking for confirmation first when there are unsaved changes.
        /// </summary>
        protected override async Task GoBackOrCancel()
        {
            // Edit mode with a loaded cost compares against it; otherwise, including edit mode
            // where nothing loaded, any filled field counts as a change.
            bool anychanges = IsEditMode && _pcoCost != null ? AnyChangesForEdit() : AnyChangesForCreate();
            // DisplayAlertAsync returns true for Discard; choosing Cancel keeps the page open.
            if (anychanges && !await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.Unsaved_Changes, FieldLocalization.Discard, FieldLocalization.Cancel))
            {
                return;
            }

            // Reached when there are no changes or the user chose Discard.
            await TeamNavigationService.Pop(null, true);
        }

        private async Task SaveForEdit()
        {
            // The updated cost starts from the mapped loaded cost, so fields not set below keep
            // their loaded values; _pcoCost itself is passed unchanged to the update as the
            // original.
            PCOCost updatedCost = TeamMapper.Instance.Map<PCOCost>(_pcoCost);
            // Rounded getters are saved, so a full-precision HoursPerUnit of 0.333333 is stored as
            // 0.33.
            updatedCost.CostPerHour = CostPerHour;
            updatedCost.CostPerUnit = CostPerUnit;
            updatedCost.CostTypeId = SelectedCostType?.Id;
            updatedCost.CostType = SelectedCostType?.Display;
            updatedCost.CostTypeCode = SelectedCostType?.Code;
            updatedCost.CostTypeType = SelectedCostType?.Type;
            updatedCost.Estimate = Estimate;
            updatedCost.Hours = Hours;
            updatedCost.HoursPerUnit = HoursPerUnit;
            updatedCost.PhaseId = SelectedPhase?.Id;
            updatedCost.Phase = SelectedPhase?.Display;
            updatedCost.Quantity = Quantity;
            updatedCost.UnitOfMeasureId = SelectedUnitOfMeasure?.Id;
            updatedCost.UnitOfMeasure = SelectedUnitOfMeasure?.Display;
            // Replaces all vendor, purchase order and subcontract fields so none carry over from
            // the loaded cost.
            AssignPOSLFields(updatedCost);

            // Both the new and the original cost are passed, along with the project read in
            // Initialize.
            await PCOService.UpdatePCOCost(updatedCost, _pcoCost, _projectIdentifier).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a new cost from the current item and field values; _pcoItem must have been set in
        /// Initialize, since its fields are read here.
        /// </summary>
        private async Task SaveForCreate()
        {
            // The new cost is tied to its PCO and item through the item's PCOId, ClientId and Id.
            PCOCost newCost = new PCOCost
            {
                PCOId = _pcoItem.PCOId,
                PCOItemClientId = _pcoItem.ClientId,
                PCOItemId = _pcoItem.Id,
                CostPerHour = CostPerHour,
                CostPerUnit = CostPerUnit,
                CostTypeId = SelectedCostType?.Id,
                CostType = SelectedCostType?.Display,
                CostTypeCode = SelectedCostType?.Code,
                CostTypeType = SelectedCostType?.Type,
                Estimate = Estimate,
                Hours = Hours,
                HoursPerUnit = HoursPerUnit,
                PhaseId = SelectedPhase?.Id,
                Phase = SelectedPhase?.Display,
                Quantity = Quantity,
                UnitOfMeasureId = SelectedUnitOfMeasure?.Id,
                UnitOfMeasure = SelectedUnitOfMeasure?.Display,
            };

            // The cost type decides which of the vendor, purchase order and subcontract values go
            // into the new cost.
            AssignPOSLFields(newCost);

            // The call is awaited, so exceptions from the service propagate to the caller of Save.
            await PCOService.CreatePCOCost(newCost, _projectIdentifier).ConfigureAwait(false);
        }

        /// <summary>
        /// Writes only the vendor, purchase order and subcontract fields that match the current
        /// cost type, so stale values from a previous cost type are not saved.
        /// </summary>
        private void AssignPOSLFields(PCOCost pcoCost)
        {
            // Always reset to null and repopulate based on current property values
            pcoCost.Vendor = null;
            pcoCost.VendorId = null;
            pcoCost.PurchaseOrder = null;
            pcoCost.PurchaseOrderId = null;
            pcoCost.PurchaseOrderItem = null;
            pcoCost.PurchaseOrderItemId = null;
            pcoCost.Subcontract = null;
            pcoCost.SubcontractId = null;
            pcoCost.SubcontractItem = null;
            pcoCost.SubcontractItemId = null;

            // For cost types that are neither material nor subcontract, every one of these fields
            // stays null after the reset above.
            if (AllowsPOSL)
            {
                pcoCost.VendorId = _selectedVendor?.Id;
                pcoCost.Vendor = _selectedVendor?.Display;

                // Only one branch runs: a material cost type saves purchase order data, a
                // subcontract type saves subcontract data, and the other chain stays null.
                if (IsPurchaseOrderCostType)
                {
                    pcoCost.PurchaseOrderId = _selectedPurchaseOrder?.Id;
                    pcoCost.PurchaseOrder = _selectedPurchaseOrder?.Display;

                    pcoCost.PurchaseOrderItemId = _selectedPurchaseOrderItem?.Id;
                    pcoCost.PurchaseOrderItem = _selectedPurchaseOrderItem?.Display;

                    // The rounded amount is saved; it may be null if no purchase order was picked
                    // and nothing was loaded.
                    pcoCost.PurchaseOrderAmount = PurchaseOrderAmount;
                }

                else if (IsSubcontractCostType)
                {
                    pcoCost.SubcontractId = _selectedSubcontract?.Id;
                    pcoCost.Subcontract = _selectedSubcontract?.Display;

                    pcoCost.SubcontractItemId = _selectedSubcontractItem?.Id;
                    pcoCost.SubcontractItem = _selectedSubcontractItem?.Display;

                    // Likewise the rounded subcontract amount, possibly null.
                    pcoCost.SubcontractAmount = SubcontractAmount;
                }
            }
        }

        /// <summary>
        /// Checks to see if there are unsaved changes before navigating away
        /// </summary>
        /// <returns>The any changes.</returns>
        private bool AnyChangesForCreate()
        {
            // True as soon as any single field has a value; an amount seeded by SetPOSLAmount also
            // counts, even though it was not typed.
            return _selectedPhase != null ||
                   _selectedCostType != null ||
                   _selectedUnitOfMeasure != null ||
                   Quantity.HasValue ||
                   Hours.HasValue ||
                   CostPerUnit.HasValue ||
                   CostPerHour.HasValue ||
                   HoursPerUnit.HasValue ||
                   Estimate.HasValue ||
                   _selectedVendor != null ||
                   _selectedPurchaseOrder != null ||
                   _selectedPurchaseOrderItem != null ||
                   PurchaseOrderAmount.HasValue ||
                   _selectedSubcontract != null ||
                   _selectedSubcontractItem != null ||
                   SubcontractAmount.HasValue;
        }

        /// <summary>
        /// Compares the current values with the loaded cost; lookups are compared by display text,
        /// not Id, and numbers by their rounded getters.
        /// </summary>
        private bool AnyChangesForEdit()
        {
            // Nullable comparisons treat null against a value as a change; decimal equality
            // ignores trailing zeros, so a loaded 10.0 matches a displayed 10.
            bool anychanges = _pcoCost.Phase != _selectedPhase?.Display ||
                _pcoCost.CostType != _selectedCostType?.Display ||
                _pcoCost.UnitOfMeasure != _selectedUnitOfMeasure?.Display ||
                _pcoCost.Quantity != Quantity ||
                _pcoCost.Hours != Hours ||
                _pcoCost.CostPerUnit != CostPerUnit ||
                _pcoCost.CostPerHour != CostPerHour ||
                _pcoCost.HoursPerUnit != HoursPerUnit ||
                _pcoCost.Estimate != Estimate;

            // The vendor, purchase order and subcontract fields count only when the current cost
            // type allows them, matching what AssignPOSLFields would save.
            if (AllowsPOSL)
            {
                bool poslchange = false;
                // Only the chain for the current cost type is compared; a switch from subcontract
                // to material compares the purchase order fields against the loaded ones.
                if (IsPurchaseOrderCostType)
                {
                    poslchange = _pcoCost.PurchaseOrder != _selectedPurchaseOrder?.Display ||
                                _pcoCost.PurchaseOrderItem != _selectedPurchaseOrderItem?.Display ||
                                _pcoCost.PurchaseOrderAmount != PurchaseOrderAmount;
                }
                else if (IsSubcontractCostType)
                {
                    poslchange = _pcoCost.Subcontract != _selectedSubcontract?.Display ||
                                _pcoCost.SubcontractItem != _selectedSubcontractItem?.Display ||
                                _pcoCost.SubcontractAmount != SubcontractAmount;
                }

                // The vendor is compared for either type; a new vendor counts as a change even
                // when the purchase order and subcontract fields match.
                anychanges = anychanges ||
                    _pcoCost.Vendor != _selectedVendor?.Display ||
                    poslchange;
            }
            // False means GoBackOrCancel leaves without asking.
            return anychanges;
        }

        /// <summary>
        /// Sets if all the required fields have been entered
        /// </summary>
        /// <returns>The all fields entered.</returns>
        private bool AllFieldsEntered()
        {
            // Only phase and cost type are required; numbers, unit of measure and the vendor,
            // purchase order and subcontract fields are optional.
            return SelectedPhase != null &&
                SelectedCostType != null;
        }

        /// <summary>
        /// Called from the numeric setters whenever the estimate is recomputed, from the Estimate
        /// setter, and from the purchase order and subcontract setters.
        /// </summary>
        private void SetPOSLAmount()
        {
            // Adjust the POSLAmounts when Estimate values are changed
            if (IsPurchaseOrderCostType && Estimate.HasValue && PurchaseOrderIsSelected && !PurchaseOrderAmount.HasValue)
            {
                // Fills the amount only while it is empty, so later estimate changes do not
                // overwrite it; an estimate of 250 fills 250, and a later estimate of 300 leaves
                // it at 250.
                PurchaseOrderAmount = Estimate;
            }
            else if (IsSubcontractCostType && Estimate.HasValue && SubcontractIsSelected && !SubcontractAmount.HasValue)
            {
                // Same rule for subcontracts: it applies only when a subcontract is selected and
                // its amount is still empty.
                SubcontractAmount = Estimate;
            }
        }
    }
}
