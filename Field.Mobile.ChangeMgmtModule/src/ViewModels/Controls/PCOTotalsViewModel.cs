/*
 * Holds the calculated totals for a change order as bindable properties, filled from a PCOTotal
 * either directly at construction or, through Update, on the UI thread.
 */
using Field.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using PropertyChanged;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    [AddINotifyPropertyChangedInterface]
    public class PCOTotalsViewModel
    {              
        public decimal AddOnTotal { get; set; }              
        public decimal Adjustment { get; set; }
        public decimal ContractChangeTotal { get; set; }
        public decimal CostTotal { get; set; }
        public decimal? FeePercent { get; set; }
        public decimal FeeTotal { get; set; }

        public decimal MarkupTotal { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Total { get; set; }

        public PCOTotalsViewModel(PCOTotal pcoTotal)
        {
            SetValues(pcoTotal);
        }

        public async Task Update(PCOTotal pcoTotal)
        {
            // Setting bound properties raises change notifications, so the assignments are
            // marshalled to the main thread; ConfigureAwait(false) lets the caller continue off
            // the UI thread afterwards.
            await Device.InvokeOnMainThreadAsync(() => SetValues(pcoTotal)).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies every total field one for one with no calculation; FeePercent is the only
        /// nullable value.
        /// </summary>
        private void SetValues(PCOTotal pcoTotal)
        {
            AddOnTotal = pcoTotal.AddOnTotal;
            Adjustment = pcoTotal.Adjustment;
            ContractChangeTotal = pcoTotal.ContractChangeTotal;
            CostTotal = pcoTotal.CostTotal;
            FeePercent = pcoTotal.FeePercent;
            FeeTotal = pcoTotal.FeeTotal;
            MarkupTotal = pcoTotal.MarkupTotal;
            Subtotal = pcoTotal.Subtotal;
            Total = pcoTotal.Total;
        }
    }
}
