/*
 * Shows a searchable list of change-order lookup entries of one kind and returns the tapped entry
 * to the previous page. Initialize reads the lookup type, optional extra ids and a return key from
 * navigation parameters, and asks the lookup service to pull that kind. FillLookupList then reads
 * the stored entries for the kind, maps them to LookupVM and passes them to SetPCOLookup, which
 * keeps an unfiltered copy and fills the bound collection on the main thread. UpdateSearch filters
 * that copy by display text, and a successful lookup sync reruns FillLookupList. Selecting an
 * entry pops the page with a result shaped by the lookup type.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using Common.Events;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOLookupViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        /// <summary>
        /// Bound list shown to the user; this class changes its contents with ReplaceRange and
        /// keeps the same instance, so the setter is only for outside callers.
        /// </summary>
        private ObservableRangeCollection<LookupVM> pcoLookups = new ObservableRangeCollection<LookupVM>();
        public ObservableRangeCollection<LookupVM> PCOLookups
        {
            get => pcoLookups;
            set
            {
                if (Equals(PCOLookups, value))
                {
                    return;
                }
                pcoLookups = value;
                RaisePropertyChanged(nameof(PCOLookups));
            }
        }

        /// <summary>
        /// Unfiltered entries from the last load, and the source for searches; it stays null until
        /// the first load finishes, which UpdateSearch checks.
        /// </summary>
        private List<LookupVM> _pcoLookupsBackingData;

        private IPCOLookupService pcoLookupService;
        [Dependency]
        public IPCOLookupService PCOLookupService
        {
            get => pcoLookupService;
            set
            {
                if (Equals(pcoLookupService, value))
                {
                    return;
                }
                pcoLookupService = value;
                RaisePropertyChanged(nameof(PCOLookupService));
            }
        }

        private ICommand _itemSelectedCommand;
        public ICommand ItemSelectedCommand
        {
            get => _itemSelectedCommand;
            set
            {
                if (Equals(_itemSelectedCommand, value))
                {
                    return;
                }
                _itemSelectedCommand = value;
                RaisePropertyChanged(nameof(ItemSelectedCommand));
            }
        }

        ProjectIdentifier _projectIdentifier;
        /// <summary>
        /// Navigation parameter key under which the selected entry is sent back; Initialize sets it
        /// to "SelectedLookup" when the caller gives none.
        /// </summary>
        string _backNavParamKey;

        ChangeLookupTypes _lookupType;
        /// <summary>
        /// Extra ids that scope some lookups: FillLookupList uses the first as a parent id and, for
        /// item lookups, the last as a second id. It starts empty, so FirstOrDefault then yields
        /// null.
        /// </summary>
        private string[] _additionalIds = { };

        public PCOLookupViewModel(INavigationService navigationService, IChangeMgmtNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Each tap builds the result and pops the page; the Command passes the tapped LookupVM
            // as its parameter.
            ItemSelectedCommand = new Command<LookupVM>(async x => await PopAndReturnSelected(x));
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            if (parameters.TryGetParameter("SelectedLookupType", out ChangeLookupTypes lookupType))
            {
                _lookupType = lookupType;
            }
            if (parameters.TryGetParameter("SelectedLookupAdditionalIds", out string[] additionalIds))
            {
                _additionalIds = additionalIds;
            }

            // The pull runs before the first fill so that the local read sees freshly pulled data.
            // After ConfigureAwait(false) the rest of the method may run off the UI thread, which
            // is why SetPCOLookup marshals to the main thread.
            await PCOLookupService.PullLookupByType(_projectIdentifier, _lookupType, _additionalIds).ConfigureAwait(false);

            if (parameters.TryGetParameter("BackNavigationParamName", out string backNavParamKey))
            {
                _backNavParamKey = backNavParamKey;
            }
            else
            {
                _backNavParamKey = "SelectedLookup";
            }

            await FillLookupList().ConfigureAwait(false);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Reloads the list when a lookup sync succeeds; the reload shows every entry, so a
            // search typed earlier is not reapplied.
            subscriber.Subscribe<PCOLookupSyncSuccessfulEvent>(async () => await FillLookupList().ConfigureAwait(false));
        }

        public void UpdateSearch(string searchString)
        {
            if (_pcoLookupsBackingData is null)
            {
                return;
            }
            // Matching lower-cases both sides, so "lab" matches "Labor". Entries with a null
            // Display never match, and an empty or null search shows every entry.
            var searchList = string.IsNullOrEmpty(searchString) ? _pcoLookupsBackingData : _pcoLookupsBackingData.Where(x => x.Display != null && x.Display.ToLower().Contains(searchString.ToLower()));
            // Where is lazy, so the filter itself runs on the main thread when ReplaceRange
            // enumerates it.
            Device.BeginInvokeOnMainThread(() => { PCOLookups.ReplaceRange(searchList); });
        }

        private async Task PopAndReturnSelected(LookupVM item)
        {
            var navParams = new NavigationParameters();

            // Phase returns a PCOLookupPhase that keeps the string Id. CostType and AddOn return
            // the service object kept in AdditionalLookupData. Every other type returns a
            // PCOLookup whose Id is parsed into a Guid, so a non-null Id must be Guid text there.
            if (_lookupType == ChangeLookupTypes.Phase)
            {
                PCOLookupPhase lookupItem = new PCOLookupPhase
                {
                    Id = item?.Id,
                    Display = item.Display,
                    Code = item.Code
                };
                navParams.Add(_backNavParamKey, lookupItem);
            }
            else if (_lookupType == ChangeLookupTypes.CostType)
            {
                navParams.Add(_backNavParamKey, item.AdditionalLookupData);
            }
            else if (_lookupType == ChangeLookupTypes.AddOn)
            {
                navParams.Add(_backNavParamKey, item.AdditionalLookupData);
            }
            else
            {
                PCOLookup lookupItem = new PCOLookup
                {
                    Id = item?.Id != null ? Guid.Parse(item.Id) : (Guid?)null,
                    Display = item.Display,
                    Code = item.Code
                };
                navParams.Add(_backNavParamKey, lookupItem);
            }
            
            // The caller reads the result from the parameters under _backNavParamKey.
            await TeamNavigationService.Pop(navParams, true);
        }

        private async Task SetPCOLookup(List<LookupVM> lookupVMs)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                // Both are set together on the main thread so that searches and the shown list
                // start from the same data.
                _pcoLookupsBackingData = lookupVMs;
                PCOLookups.ReplaceRange(lookupVMs);
            });
        }

        private async Task FillLookupList()
        {
            List<LookupVM> lookupVMs = new List<LookupVM>();
            // Each lookup type picks its own service read; only CostType and AddOn keep the source
            // object in AdditionalLookupData for PopAndReturnSelected to return.
            if (_lookupType == ChangeLookupTypes.Phase)
            {
                var phaseLookups = await PCOLookupService.ReadLookupPhasesForProject(_projectIdentifier, default).ConfigureAwait(false);
                lookupVMs = phaseLookups.Select(x => new LookupVM { Id = x?.Id, Display = x?.Display, Code = x?.Code }).ToList();
            }
            else if (_lookupType == ChangeLookupTypes.CostType)
            {
                // Cost types are scoped by the first extra id; with none given the parent id
                // passed is null.
                var phaseLookups = await PCOLookupService.ReadLookupCostTypeForPhase(_projectIdentifier, _additionalIds.FirstOrDefault(), default).ConfigureAwait(false);
                lookupVMs = phaseLookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code, AdditionalLookupData = x }).ToList();
            }
            else if (_lookupType == ChangeLookupTypes.AddOn)
            {
                var lookups = await PCOLookupService.ReadLookupAddOnsForProject(_projectIdentifier, default).ConfigureAwait(false);
                lookupVMs = lookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code, AdditionalLookupData = x }).ToList();
            }
            else if (_lookupType == ChangeLookupTypes.PurchaseOrder)
            {
                var lookups = await PCOLookupService.ReadLookupPurchaseOrderForVendor(_projectIdentifier, _additionalIds.FirstOrDefault(), default).ConfigureAwait(false);
                lookupVMs = lookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code }).ToList();
            }
            else if (_lookupType == ChangeLookupTypes.PurchaseOrderItem)
            {
                // Item lookups take the first and last extra ids; when only one id is given, both
                // arguments are that same id.
                var lookups = await PCOLookupService.ReadLookupPurchaseOrderItemForPO(_projectIdentifier, _additionalIds.FirstOrDefault(), _additionalIds.LastOrDefault(), default).ConfigureAwait(false);
                lookupVMs = lookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code }).ToList();
            }
            else if (_lookupType == ChangeLookupTypes.Subcontract)
            {
                var lookups = await PCOLookupService.ReadLookupSubcontractForVendor(_projectIdentifier, _additionalIds.FirstOrDefault(), default).ConfigureAwait(false);
                lookupVMs = lookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code }).ToList();
            }
            else if (_lookupType == ChangeLookupTypes.SubcontractItem)
            {
                var lookups = await PCOLookupService.ReadLookupSubcontractItemForSL(_projectIdentifier, _additionalIds.FirstOrDefault(), _additionalIds.LastOrDefault(), default).ConfigureAwait(false);
                lookupVMs = lookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code }).ToList();
            }
            else
            {
                // Any type not named above goes to the general read, which receives the type
                // itself.
                var lookups = await PCOLookupService.ReadLookupsForProject(_projectIdentifier, _lookupType, default).ConfigureAwait(false);
                lookupVMs = lookups.Select(x => new LookupVM { Id = x?.Id?.ToString() ?? null, Display = x?.Display, Code = x?.Code }).ToList();
            }
            await SetPCOLookup(lookupVMs).ConfigureAwait(false);
        }
    }
}
