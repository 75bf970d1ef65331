using Field.Mobile.Common.Extensions;
using Field.Models;
using PropertyChanged;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static Field.Mobile.Common.Constants;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    /// <summary>
    /// Binds one change order on its detail page: the header fields, the totals and the line
    /// items. The service builds the totals and items; Update refreshes only the header.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class PCOViewModel
    {
        public Guid ClientId { get; set; }
        public string Title { get; set; }
        public string Number { get; set; }
        public string OriginationDateText { get; set; }
        public string Contract { get; set; }
        public string Type { get; set; }
        public string Priority { get; set; }
        public string RomText { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        public bool IsPendingSync { get; set; }

        public bool CanCreate { get; set; }
        public bool IsStandalone { get; set; }

        public PCOTotalsViewModel Totals { get; set; }
        public ObservableRangeCollection<PCOItemViewModel> Items { get; set; } = new ObservableRangeCollection<PCOItemViewModel>();

        /// <summary>
        /// Set by the detail page, so adding a line item from the list opens its create screen.
        /// </summary>
        public ICommand AddItemCommand { get; set; }

        public PCOViewModel(PCO pco, bool canCreate, bool isStandalone)
        {
            CanCreate = canCreate;
            IsStandalone = isStandalone;
            SetValues(pco);
        }

        /// <summary>
        /// Bound properties change on the main thread, as in the other change order view models.
        /// </summary>
        public async Task Update(PCO pco)
        {
            await Device.InvokeOnMainThreadAsync(() => SetValues(pco)).ConfigureAwait(false);
        }

        private void SetValues(PCO pco)
        {
            ClientId = pco.ClientId;
            Title = pco.Title;
            Number = pco.Number?.RemoveLeadingWhiteSpace();
            // Same month-first date the change order list shows.
            OriginationDateText = pco.OriginationDate?.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            Contract = pco.Contract;
            Type = pco.Type;
            Priority = pco.Priority;
            RomText = pco.Rom.HasValue ? "$" + Math.Round(pco.Rom.Value, PCOConstants.DecimalPlaces).ToString("0.00") : string.Empty;
            Status = pco.Status;
            Description = pco.Description;
            Source = pco.Source;
            IsPendingSync = pco.IsPendingSend;
        }
    }
}
