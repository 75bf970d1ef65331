/*
 * Presents one change-order add-on as a bindable list item. The constructor copies the record's
 * identifiers, fills the display fields through UpdateAddOnValues and builds the edit and delete
 * commands around the same record. Each amount or percent setter stores the value and rebuilds its
 * matching text property, so the text always reflects the last value assigned.
 */
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Sync;
using System;
using System.ComponentModel;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Models;
using Prism.Services;
using System.Windows.Input;
using System.Threading.Tasks;
using Xamarin.Forms;
using Field.Strings;
using PropertyChanged;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    [SuppressPropertyChangedWarnings]
    public class PCOAddOnViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the three values whose setters also rebuild display text.
        /// </summary>
        private decimal? _addOnAmount;
        private decimal? _addOnPercent;
        private decimal? _netAmount;

        public event PropertyChangedEventHandler PropertyChanged;

        public string AddOnAmountText { get; set; }

        public decimal? AddOnAmount
        {
            get => _addOnAmount;
            set
            {
                // Assigning the current value returns early, so the text is not rebuilt, including
                // when both values are null.
                if (AddOnAmount == value)
                    return;
                _addOnAmount = value;
                // Null gives empty text. Otherwise the value is rounded with Math.Round's default
                // to-even midpoint rule and then always shown with two decimals, so 12.345 with
                // two places becomes "$12.34".
                AddOnAmountText = _addOnAmount != null ? "$" + Math.Round((decimal)_addOnAmount, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }

        public string AddOnCode { get; set; }
        public string AddOnPercentText { get; set; }

        public decimal? AddOnPercent
        {
            get => _addOnPercent;
            set
            {
                if (AddOnPercent == value)
                    return;
                _addOnPercent = value;
                // The percent is held as a fraction. 0.15 becomes "15.000%" because decimal
                // multiplication keeps the combined scale and the format string adds no rounding.
                AddOnPercentText = _addOnPercent != null ? string.Format("{0}%", _addOnPercent * 100.0m) : string.Empty;
            }
        }
        public string Basis { get; set; }
        public string BasisCostType { get; set; }
        public string CalcMethod { get; set; }
        public string CostType { get; set; }
        public string NetAmountText { get; set; }

        public decimal? NetAmount
        {
            get => _netAmount;
            set
            {
                if (NetAmount == value)
                    return;
                _netAmount = value;
                NetAmountText = _netAmount != null ? "$" + Math.Round((decimal)_netAmount, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }
        public string Phase { get; set; }
        public bool RoundToWholeDollar { get; set; }
        public Guid Id { get; set; }
        public Guid ClientId { get; set; }
        public Guid ItemId { get; set; }
        public bool CanCreateEdit { get; set; }

        public ICommand DeleteItemCommand { get; }
        public ICommand EditItemCommand { get; }

        public PCOAddOnViewModel(PCOAddOn pcoAddOn, bool canCreate, ProjectIdentifier projectIdentifier, IChangeMgmtNavigationService navService, IPCOService pcoService, IPageDialogService pageDialogService)
        {
            Id = pcoAddOn.Id;
            ClientId = pcoAddOn.ClientId;
            ItemId = pcoAddOn.PCOItemId;
            // Callers can run this again later to refresh the item from an updated record.
            UpdateAddOnValues(pcoAddOn);
            CanCreateEdit = canCreate;
            
            // The remove call runs only after the user confirms, and it uses the record captured
            // at construction.
            DeleteItemCommand = new Command(async () =>
            {
                var shouldDelete = await pageDialogService.DisplayAlertAsync(string.Empty, string.Format(FieldLocalization.DeleteConfirmation_Format, ChangeMgmtLocalization.AddOn), FieldLocalization.Delete, FieldLocalization.Cancel);
                if (shouldDelete)
                {
                    await pcoService.RemovePCOAddOn(pcoAddOn).ConfigureAwait(false);
                }
            });
            EditItemCommand = new Command(async () => await navService.PushEditAddOnPage(pcoAddOn, projectIdentifier));
        }

        public void UpdateAddOnValues(PCOAddOn pcoAddOn)
        {
            AddOnCode = pcoAddOn.AddOnCode;
            Basis = pcoAddOn.Basis;
            BasisCostType = pcoAddOn.BasisCostType;
            CalcMethod = pcoAddOn.CalcMethod;
            Phase = pcoAddOn.Phase;
            CostType = pcoAddOn.CostType;
            RoundToWholeDollar = pcoAddOn.RoundToWholeDollar;

            // A fixed add-on sets only AddOnAmount. A percentage add-on also sets NetAmount and
            // AddOnPercent. Any other calculation method leaves all three values as they were, and
            // so does a refresh to fixed for the other two.
            if (pcoAddOn.IsCalcFixed)
            {
                AddOnAmount = pcoAddOn.AddOnAmount;
            }
            else if (pcoAddOn.IsCalcPercentage)
            {
                NetAmount = pcoAddOn.NetAmount;
                AddOnPercent = pcoAddOn.AddOnPercent;
                AddOnAmount = pcoAddOn.AddOnAmount;
            }
        }
    }
}
