/*
 * Backs the display of one PCO line item: it copies a PCOItem's values into bindable properties,
 * holds collections of cost, markup and add-on child view models, and exposes commands that open
 * detail, add and edit pages or delete the item. Changes the UI can see are made on the main
 * thread through Device.InvokeOnMainThreadAsync, and service calls run after that step, often with
 * ConfigureAwait(false). Reorder methods move a child within its collection and then send the
 * whole new index-to-Id order to IPCOService. Child update and removal methods change the child
 * first, then reread the parent item from the service and pass it back through Update so that
 * totals and headers refresh.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync;
using PropertyChanged;
using Xamarin.Forms;
using Prism.Commands;
using Prism.Services;
using Field.Strings;
using DralaRix.Telemetry;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    public class PCOItemViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Used by every page push and by the add and edit commands; it is set only in the
        /// constructor.
        /// </summary>
        private IChangeMgmtNavigationService _navigationService;

        /// <summary>
        /// Not assigned in this class, but read by the add pages, the edit page and the telemetry
        /// properties, so it must be set before those commands run.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier;
        /// <summary>
        /// Update refreshes the copied display values but leaves this field pointing at the
        /// instance given to the constructor, and that instance is what navigation and delete pass
        /// on.
        /// </summary>
        public PCOItem PCOItem;

        /// <summary>
        /// Supplies the reread item after child changes and receives the reorder and delete calls.
        /// </summary>
        IPCOService PCOService;
        IPageDialogService PageDialogService;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// SetValues runs before the services are stored, and nothing is subscribed to
        /// PropertyChanged yet, so the header notices it raises here reach no one.
        /// </summary>
        public PCOItemViewModel(PCOItem pcoItem, bool canCreateEdit, bool isStandalone, IChangeMgmtNavigationService navigationService, IPCOService pcoService, IPageDialogService pageDialogService)
        {
            SetValues(pcoItem);
            _navigationService = navigationService;
            PCOItem = pcoItem;
            CanCreateEdit = canCreateEdit;
            IsStandalone = isStandalone;
            PCOService = pcoService;
            PageDialogService = pageDialogService;
        }

        #endregion

        #region Methods

        private void SetValues(PCOItem pcoItem)
        {
            // With a null item, every display property keeps its current value and no header
            // notice is raised.
            if (pcoItem == null)
                return;
            Number = pcoItem.Number;
            Quantity = pcoItem.Quantity?.ToString();
            Status = pcoItem.Status;
            // A value of 3 becomes "3 days"; a null value becomes an empty string rather than
            // null.
            ScheduleImpact = pcoItem.ScheduleImpact != null ? $"{pcoItem.ScheduleImpact.Value} days" : string.Empty;
            Notes = pcoItem.Notes;
            MarkupTotal = pcoItem.MarkupTotal;
            FixedTotal = pcoItem.FixedTotal;
            Description = pcoItem.Description;
            CostTotal = pcoItem.CostTotal;
            ContractBillingItem = pcoItem.ContractBillingItem?.RemoveLeadingWhiteSpace();
            CalculatedTotal = pcoItem.CalculatedTotal;
            // A new DateTimeFormatInfo is culture-independent, so the "d" specifier gives a
            // two-digit day, an abbreviated invariant month name and a four-digit year, whatever
            // the device culture is.
            ApprovedDate = pcoItem.ApprovedDate?.ToString("d", new DateTimeFormatInfo { ShortDatePattern = "dd MMM yyyy" });
            AddOnTotal = pcoItem.AddOnTotal;
            UnitOfMeasure = pcoItem.UnitOfMeasure?.RemoveLeadingWhiteSpace();
            UnitPrice = pcoItem.UnitPrice;
            ClientId = pcoItem.ClientId;
            PCOId = pcoItem.PCOId;
            // The three headers are computed from collection counts, and nothing else in this
            // class raises their change notice, so SetValues raises them explicitly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CostHeader)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MarkupHeader)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AddOnHeader)));
        }

        #endregion



        #region Poperties
        public string Number { get; set; }

        public string Quantity { get; set; }

        public string Status { get; set; }

        public string ScheduleImpact { get; set; }

        public string Notes { get; set; }

        public string ContractBillingItem { get; set; }

        public double CalculatedTotal { get; set; }

        public string CalculatedTotalText
        {
            get
            {
                // Math.Round uses banker's rounding at midpoints before "0.00" pads to two places:
                // 1234.5 gives "$1234.50" with no group separator, and -5 gives "$-5.00".
                return "$" + Math.Round(CalculatedTotal, PCOConstants.DecimalPlaces).ToString("0.00");
            }
        }
        public string ApprovedDate { get; set; }

        public double AddOnTotal { get; set; }

        /// <summary>
        /// Starts empty and is not filled in this class; AddOnHeader counts it and PushAddAddOn
        /// passes its count on.
        /// </summary>
        public ObservableRangeCollection<PCOAddOnViewModel> AddOnItems { get; set; } = new ObservableRangeCollection<PCOAddOnViewModel>();

        public string AddOnHeader
        {
            // With two add-ons this reads the localized all-caps label followed by " (2)".
            get { return $"{ChangeMgmtLocalization.AddOns_AllCaps} ({AddOnItems.Count})"; }
        }

        public string UnitOfMeasure { get; set; }

        public double? UnitPrice { get; set; }

        public double MarkupTotal { get; set; }

        public ObservableRangeCollection<PCOMarkupViewModel> MarkupItems { get; set; } = new ObservableRangeCollection<PCOMarkupViewModel>();

        public string MarkupHeader
        {
            get { return $"{ChangeMgmtLocalization.Markups_AllCaps} ({MarkupItems.Count})"; }
        }

        public double? FixedTotal { get; set; }

        public string Description { get; set; }

        public double CostTotal { get; set; }

        public ObservableRangeCollection<PCOCostViewModel> CostItems { get; set; } = new ObservableRangeCollection<PCOCostViewModel>();

        public string CostHeader
        {
            get { return $"{ChangeMgmtLocalization.Costs_AllCaps} ({CostItems.Count})"; }
        }

        public Guid ClientId { get; set; }

        public Guid PCOId { get; set; }

        public bool CanCreateEdit { get; set; }

        public bool IsStandalone { get; set; }

        #endregion

        #region Commands

        DelegateCommand<PCOAddOnViewModel> _pushAddOnCommand;
        /// <summary>
        /// Created on the first get and cached, so every binding reads the same command; the
        /// parameter is the tapped add-on row's view model.
        /// </summary>
        public ICommand PushAddOnCommand => _pushAddOnCommand
                 ?? (_pushAddOnCommand = new DelegateCommand<PCOAddOnViewModel>(async x => await OpenAddOnPage(x)));

        DelegateCommand<PCOMarkupViewModel> _pushMarkupCommand;
        public ICommand PushMarkupCommand => _pushMarkupCommand
                 ?? (_pushMarkupCommand = new DelegateCommand<PCOMarkupViewModel>(async x => await OpenMarkupPage(x)));

        DelegateCommand<PCOCostViewModel> _pushCostCommand;
        public ICommand PushCostCommand => _pushCostCommand
                 ?? (_pushCostCommand = new DelegateCommand<PCOCostViewModel>(async x => await OpenCostPage(x)));

        ICommand _addAddOnCommand;
        /// <summary>
        /// Also created lazily and cached; it ignores any command parameter.
        /// </summary>
        public ICommand AddAddOnCommand => _addAddOnCommand ?? (_addAddOnCommand = new Xamarin.Forms.Command(async () => await PushAddAddOn()));

        ICommand _addCostCommand;
        public ICommand AddCostCommand => _addCostCommand ?? (_addCostCommand = new Xamarin.Forms.Command(async () => await PushAddCost()));

        ICommand _openItemEditCommand;
        public ICommand OpenItemEditCommand => _openItemEditCommand ?? (_openItemEditCommand = new Xamarin.Forms.Command(async () => await PushItemEdit()));

        ICommand _deleteItemCommand;
        public ICommand DeleteItemCommand => _deleteItemCommand ?? (_deleteItemCommand = new Xamarin.Forms.Command(async () => await DeleteItem()));

        /// <summary>
        /// Assigned from outside and allowed to stay null; CostRemoved runs it on the main thread
        /// after the list shrinks.
        /// </summary>
        public ICommand ForceUpdateCostSizeCommand { get; set; }

        public ICommand ForceUpdateAddOnSizeCommand { get; set; }

        public ICommand ForceUpdateMarkupSizeCommand { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Updates this view model based on the passed in PCOItemModel
        /// </summary>
        public async Task Update(PCOItem pcoItem)
        {
            // SetValues raises PropertyChanged, which bound views handle, so it is marshalled to
            // the main thread even when the caller resumed on a worker thread.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                SetValues(pcoItem);
            });
        }

        /// <summary>
        /// Reorders the cost items and updates the order on the backend based on the passed in views
        /// </summary>
        public async Task ReorderCosts(PCOCostViewModel oldItem, PCOCostViewModel newItem)
        {
            // Stays null unless a real move happens, which is what keeps the backend call from
            // running for a no-op drag.
            List<KeyValuePair<int, Guid>> costIds = null;
            if (AddOnItems == null)
                return;
            await Device.InvokeOnMainThreadAsync(() =>
            {
                // IndexOf returns -1 for an item not in the list, and a -1 on either side skips
                // the move.
                var oldIndex = CostItems.IndexOf(oldItem);
                var newIndex = CostItems.IndexOf(newItem);
                if (oldIndex >= 0 && newIndex >= 0 && oldIndex != newIndex)
                {
                    // For A, B, C with A dropped onto C, oldIndex 0 and newIndex 2 give B, C, A,
                    // and the list sent becomes (0,B), (1,C), (2,A); every position is sent, not
                    // only the moved item.
                    CostItems.Move(oldIndex, newIndex);
                    //Collect the new Ids
                    costIds = CostItems.Select((x, i) => new KeyValuePair<int, Guid>(i, x.Id)).ToList();
                }
            });
            // The backend call runs after the main-thread block has finished, so the UI is not
            // held while the order is saved.
            if (costIds != null)
            {
                //Update order on the backend
                await PCOService.UpdatePCOCostOrder(costIds, ClientId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reorders the markup items and updates the order on the backend based on the passed in views
        /// </summary>
        public async Task ReorderMarkups(PCOMarkupViewModel oldItem, PCOMarkupViewModel newItem)
        {
            List<KeyValuePair<int, Guid>> markupIds = null;
            if (MarkupItems == null)
                return;
            await Device.InvokeOnMainThreadAsync(() =>
            {
                var oldIndex = MarkupItems.IndexOf(oldItem);
                var newIndex = MarkupItems.IndexOf(newItem);
                // Same rule as the cost reorder: both items must be found and must sit at
                // different indexes.
                if (oldIndex >= 0 && newIndex >= 0 && oldIndex != newIndex)
                {
                    MarkupItems.Move(oldIndex, newIndex);
                    //Collect the new Ids
                    markupIds = MarkupItems.Select((x, i) => new KeyValuePair<int, Guid>(i, x.Id)).ToList();
                }
            });
            if (markupIds != null)
            {
                //Update order on the backend
                await PCOService.UpdatePCOMarkupOrder(markupIds, ClientId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reorders the add on items and updates the order on the backend based on the passed in views
        /// </summary>
        public async Task ReorderAddOns(PCOAddOnViewModel oldItem, PCOAddOnViewModel newItem)
        {
            List<KeyValuePair<int, Guid>> addOnIds = null;
            if (AddOnItems == null)
                return;
            await Device.InvokeOnMainThreadAsync(() =>
            {
                var oldIndex = AddOnItems.IndexOf(oldItem);
                var newIndex = AddOnItems.IndexOf(newItem);
                // A move collects every add-on's Id with its new position in the list.
                if (oldIndex >= 0 && newIndex >= 0 && oldIndex != newIndex)
                {
                    AddOnItems.Move(oldIndex, newIndex);
                    //Collect the new Ids
                    addOnIds = AddOnItems.Select((x, i) => new KeyValuePair<int, Guid>(i, x.Id)).ToList();
                }
            });
            if (addOnIds != null)
            {
                //Update order on the backend
                await PCOService.UpdatePCOAddOnOrder(addOnIds, ClientId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Updates a cost within this item
        /// </summary>
        public async Task UpdateCost(PCOCost pcoCost)
        {
            // Cost rows are matched on ClientId; when no row matches, the update is dropped and
            // the item is not reread.
            PCOCostViewModel listItem = CostItems.FirstOrDefault(x => x.ClientId == pcoCost.ClientId);
            if (listItem != null)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    listItem.Update(pcoCost);
                });
                // Rereading the parent item refreshes the totals that depend on this cost, such as
                // CostTotal and CalculatedTotal.
                await ReadAndUpdateData(pcoCost.PCOItemId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Updates an add on within this item
        /// </summary>
        public async Task UpdateAddOn(PCOAddOn pcoAddOn)
        {
            // Matches a row's Id against the add-on's ClientId; the reread happens only when a row
            // is found.
            PCOAddOnViewModel listItem = AddOnItems.FirstOrDefault(x => x.Id == pcoAddOn.ClientId);
            if (listItem != null)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    listItem.UpdateAddOnValues(pcoAddOn);
                });
                await ReadAndUpdateData(pcoAddOn.PCOItemId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Updates a markup within this item
        /// </summary>
        public async Task UpdateMarkup(PCOMarkup pcoMarkup)
        {
            // Uses the same Id-to-ClientId match as the add-on update and rereads the parent item
            // only on a match.
            PCOMarkupViewModel listItem = MarkupItems.FirstOrDefault(x => x.Id == pcoMarkup.ClientId);
            if (listItem != null)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    listItem.Update(pcoMarkup);
                });
                await ReadAndUpdateData(pcoMarkup.PCOItemId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Update this model when an addOn has been removed
        /// </summary>
        public async Task AddOnRemoved(Guid addOnId)
        {
            // An Id that is not in the list does nothing: no removal, no resize and no reread.
            PCOAddOnViewModel addon = AddOnItems.FirstOrDefault(x => x.Id == addOnId);
            if (addon != null)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    AddOnItems.Remove(addon);
                    // Runs in the same main-thread block as the removal, so the view is resized
                    // against the shortened list.
                    ForceUpdateAddOnSizeCommand?.Execute(null);
                });
                //Backend already handled
                await ReadAndUpdateData(addon.ItemId);
            }
        }

        /// <summary>
        /// Finds the removed cost by ClientId, drops it on the main thread, asks the view to
        /// resize, then rereads the parent item through the cost's ItemId.
        /// </summary>
        public async Task CostRemoved(Guid costId)
        {
            PCOCostViewModel cost = CostItems.FirstOrDefault(x => x.ClientId == costId);
            if (cost != null)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    CostItems.Remove(cost);
                    ForceUpdateCostSizeCommand?.Execute(null);
                });
                //Backend already handled
                await ReadAndUpdateData(cost.ItemId);
            }
        }

        async Task ReadAndUpdateData(Guid itemId)
        {
            // ConfigureAwait(false) can resume off the main thread, which is why Update marshals
            // SetValues back to it.
            PCOItem item = await PCOService.GetPCOItem(itemId).ConfigureAwait(false);
            // A null result leaves the current values as they are, so a failed read shows the old
            // totals rather than clearing them.
            if (item != null)
            {
                await Update(item).ConfigureAwait(false);
            }
        }

        #region Page Push
        private async Task PushAddAddOn()
        {
            // Sends 0 when the collection is null; the navigation service receives the item, this
            // count and the project identifier.
            int addOnCount = AddOnItems?.Count ?? 0;
            await _navigationService.PushAddAddOnPage(PCOItem, addOnCount, ProjectIdentifier);
        }

        private async Task PushAddCost()
        {
            int costCount = CostItems?.Count() ?? 0;
            await _navigationService.PushAddCostPage(PCOItem, costCount, ProjectIdentifier);
        }

        private async Task DeleteItem()
        {
            // Asks for confirmation with the localized format filled with the item label; only
            // Delete, which returns true, goes on to the service.
            var shouldDelete = await PageDialogService.DisplayAlertAsync(string.Empty, string.Format(FieldLocalization.DeleteConfirmation_Format, ChangeMgmtLocalization.PCOItem),
            FieldLocalization.Delete, FieldLocalization.Cancel);
            if (shouldDelete)
            {
                // The removal goes only to the service; this view model does not take itself out
                // of any list.
                await PCOService.RemovePCOItem(PCOItem).ConfigureAwait(false);
            }
        }

        private async Task PushItemEdit()
        {
            // The identifier carries the PCOId as ItemClientId, and the item's own ClientId is
            // passed separately.
            ProjectItemIdentifier itemIdentifier = new ProjectItemIdentifier
            {
                ProjectIdentifier = ProjectIdentifier,
                ItemClientId = PCOId
            };
            await _navigationService.PushPCOLineItemCreateEdit(itemIdentifier, PCOItem.ClientId);
        }

        private async Task OpenAddOnPage(PCOAddOnViewModel addOnViewModel)
        {
            // Logs the view before navigating, so the event is recorded even if the push fails.
            AddTelemetryEvent("ItemDetail", PCOConstants.ViewAddOnItem);
            await _navigationService.PushPCOItemAddOnPage(addOnViewModel);
        }

        private async Task OpenCostPage(PCOCostViewModel costViewModel)
        {
            AddTelemetryEvent("ItemDetail", PCOConstants.ViewCostItem);
            await _navigationService.PushPCOItemCostPage(costViewModel);
        }

        private async Task OpenMarkupPage(PCOMarkupViewModel markupViewModel)
        {
            AddTelemetryEvent("ItemDetail", PCOConstants.ViewMakupItem);
            await _navigationService.PushPCOItemMarkupPage(markupViewModel);
        }
        #endregion

        #region Telemetry
        /// <summary>
        /// Tags each event with the PCOId, ClientId, project and enterprise; ProjectIdentifier must
        /// be set first, because its members are read here.
        /// </summary>
        public void AddTelemetryEvent(string subject, string action)
        {
            Dictionary<string, string> properties = new Dictionary<string, string> {
            { "Id", PCOId.ToString() },
            { nameof(ClientId), ClientId.ToString() ?? string.Empty },
            { "Project", ProjectIdentifier.ProjectId.ToString() ?? string.Empty },
            { "Enterprise", ProjectIdentifier.EnterpriseId.ToString() ?? string.Empty },
        };
            Telemetry.TrackEvent("PCOModule", subject, action, properties);
        }
        #endregion

        #endregion
    }
}
