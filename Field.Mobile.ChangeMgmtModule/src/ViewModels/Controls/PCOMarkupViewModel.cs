/*
 * Wraps one markup record for display: each nullable amount setter stores the value and refreshes
 * a matching text property, and the PropertyChanged attribute has Fody raise change notifications
 * for these assignments. The constructor copies the identifying Ids once, then sends the editable
 * values through Update, which can be called again to refresh the same row from a newer record.
 */
using Field.Mobile.ChangeMgmtModule.Services;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Sync;
using Field.Models;
using System;
using PropertyChanged;
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    [AddINotifyPropertyChangedInterface]
    public class PCOMarkupViewModel
    {

        public string CostType { get; set; }
        public string MarkupAmountText { get; set; }


        decimal? _markupAmount;
        public decimal? MarkupAmount
        {
            get 
            {
                return _markupAmount;
            }
            set
            {
                // Nullable decimal equality ignores scale, so setting 5.0 while 5.00 is held
                // returns early and leaves the text as it was; null equals null.
                if (MarkupAmount.Equals(value)) return;
                _markupAmount = value;
                // Null clears the text; otherwise the value is rounded (Math.Round defaults to
                // banker's rounding) and always shown with two decimals, so 12.5 becomes "$12.50".
                MarkupAmountText = _markupAmount.HasValue ? $"$" + Math.Round(_markupAmount.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }

        public string MarkupPercentText { get; set; }


        decimal? _markupPercent;
        public decimal? MarkupPercent
        {
            get
            {
                return _markupPercent;
            }
            set
            {
                if (MarkupPercent.Equals(value)) return;
                _markupPercent = value;
                // The percent is held as a fraction and is not rounded; decimal multiplication
                // keeps the combined scale, so 0.15 shows as "15.000%".
                MarkupPercentText = _markupPercent.HasValue ? $"{_markupPercent.Value * 100.0M}%" : string.Empty; 
            }
        }

        public string NetAmountText { get; set; }

        decimal? _netAmount;
        public decimal? NetAmount
        {
            get
            {
                return _netAmount;
            }
            set
            {
                if (NetAmount.Equals(value)) return;
                _netAmount = value;
                NetAmountText = _netAmount.HasValue ? $"$" + Math.Round(_netAmount.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            }
        }

        public bool RoundToWholeDollar { get; set; }

        public Guid Id { get; set; }

        public Guid ItemId { get; set; }
        public Guid ClientId { get; set; }
        
        public bool CanEdit { get; set; }

        public ICommand OpenEditCommand { get; }


        /// <summary>
        /// Refreshes only the displayed values; Id, ItemId, ClientId, CanEdit and the command keep
        /// what the constructor set.
        /// </summary>
        public void Update(PCOMarkup pcoMarkup)
        {
            CostType = pcoMarkup.CostType;
            MarkupAmount = pcoMarkup.MarkupAmount;
            MarkupPercent = pcoMarkup.MarkupPercent;
            NetAmount = pcoMarkup.NetAmount;
            RoundToWholeDollar = pcoMarkup.RoundToWholeDollar;
        }

        public PCOMarkupViewModel(PCOMarkup pcoMarkup, 
                                  bool canEdit, 
                                  ProjectIdentifier projectIdentifier, 
                                  IChangeMgmtNavigationService navService)
        {
            Id = pcoMarkup.Id;
            ItemId = pcoMarkup.PCOItemId;
            ClientId = pcoMarkup.ClientId;
            Update(pcoMarkup);
            CanEdit = canEdit;
            // The lambda captures the constructor's pcoMarkup, so later Update calls do not change
            // which record the edit page receives.
            OpenEditCommand = new Command(async() => await navService.PushUpdateMarkupPage(pcoMarkup, projectIdentifier));
        }
    }
}
