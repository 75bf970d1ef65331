/*
 * Backs a page where the user picks records to relate to an entity. Initialize reads the
 * navigation parameters, resolves the module item and the relatable entity for the requested type,
 * loads records from disk and then starts a network sync, and OnSyncChanged reloads the records
 * once that sync finishes. UpdateRecords rebuilds a master list of selectable items, and
 * SearchTextChanged copies a filtered view of it into the bound collection. ItemSelected toggles
 * selection on the shared item instances. ApplyChanges pops the page with the chosen records, and
 * GoBack first asks whether to apply or discard any pending picks.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Field.Models;
using Prism.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Strings;
using Unity;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Property setters skip notification when the value is unchanged. String properties compare
    /// ordinally, so a change of case alone still counts as a change and raises notification.
    /// </summary>
    public class RelatedRecordSelectionViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Stays null when no "EntityTypeId" parameter arrives or the service has no entity for the
        /// type. OnSyncChanged and UpdateRecords then stop at their null checks.
        /// </summary>
        private IRelatableEntity _relatableEntity;
        /// <summary>
        /// Assigned only in Initialize. GoToCreationPage uses it only when CanCreate is true, and
        /// CanCreate can only be true when this is non-null.
        /// </summary>
        private IHostedModuleItem _moduleItem;

        private IRelatedRecordService _relatedRecordService;
        [Dependency]
        public IRelatedRecordService RelatedRecordService
        {
            get => _relatedRecordService;
            set
            {
                if (Equals(_relatedRecordService, value)) return;
                _relatedRecordService = value;
                RaisePropertyChanged();
            }
        }

        private IHostedModuleService _hostedModuleService;
        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value)) return;
                _hostedModuleService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Read from the navigation parameters in Initialize and passed to every load, sync,
        /// permission and creation call.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier { get; set; }

        /// <summary>
        /// Unfiltered items, rebuilt on each UpdateRecords. RelatableRecords holds a subset of
        /// these same instances, so selecting a visible item also changes its entry here. Selection
        /// counts are always taken from this list, so they include items hidden by the search
        /// filter.
        /// </summary>
        private List<SelectableListItemViewModel> _allRelatableRecords = new List<SelectableListItemViewModel>();

        /// <summary>
        /// Bound list for the page. Its contents are swapped with ReplaceRange on the main thread
        /// instead of assigning a new collection.
        /// </summary>
        private ObservableRangeCollection<SelectableListItemViewModel> _relatableRecords = new ObservableRangeCollection<SelectableListItemViewModel>();
        public ObservableRangeCollection<SelectableListItemViewModel> RelatableRecords
        {
            get => _relatableRecords;
            set
            {
                if (Equals(_relatableRecords, value)) return;
                _relatableRecords = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only for a non-empty search with no matches, which keeps it apart from a list that
        /// is empty with no search at all.
        /// </summary>
        private bool _isEmptySearch;
        public bool IsEmptySearch
        {
            get => _isEmptySearch;
            set
            {
                if (_isEmptySearch == value) return;
                _isEmptySearch = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True while at least one item in the master list is selected. ApplyChanges does nothing
        /// while it is false.
        /// </summary>
        private bool _canApply;
        public bool CanApply
        {
            get => _canApply;
            set
            {
                if (_canApply == value) return;
                _canApply = value;
                RaisePropertyChanged();
            }
        }

        private bool _isSingleSelect;
        public bool IsSingleSelect
        {
            get => _isSingleSelect;
            set
            {
                if (_isSingleSelect == value) return;
                _isSingleSelect = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// GoBack reads this to decide whether to prompt before leaving.
        /// </summary>
        private int _selectedCount;
        public int SelectedCount
        {
            get => _selectedCount;
            set
            {
                if (_selectedCount == value) return;
                _selectedCount = value;
                RaisePropertyChanged();
            }
        }

        private ContentLoadingStateViewModel _loadingState = new ContentLoadingStateViewModel();
        public ContentLoadingStateViewModel LoadingState
        {
            get => _loadingState;
            set
            {
                if (Equals(_loadingState, value)) return;
                _loadingState = value;
                RaisePropertyChanged();
            }
        }

        private bool _isListSyncing;
        public bool IsListSyncing
        {
            get => _isListSyncing;
            set
            {
                if (_isListSyncing == value) return;
                _isListSyncing = value;
                RaisePropertyChanged();
            }
        }

        private string _emptyListTitle;
        public string EmptyListTitle
        {
            get => _emptyListTitle;
            set
            {
                if (string.Equals(_emptyListTitle, value, StringComparison.Ordinal)) return;
                _emptyListTitle = value;
                RaisePropertyChanged();
            }
        }

        private string _emptyListText;
        public string EmptyListText
        {
            get => _emptyListText;
            set
            {
                if (string.Equals(_emptyListText, value, StringComparison.Ordinal)) return;
                _emptyListText = value;
                RaisePropertyChanged();
            }
        }

        private string _entityDisplay;
        public string EntityDisplay
        {
            get => _entityDisplay;
            set
            {
                if (string.Equals(_entityDisplay, value, StringComparison.Ordinal)) return;
                _entityDisplay = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Permission computed once in Initialize. AllowCreate narrows it further to the case where
        /// nothing is selected.
        /// </summary>
        private bool _canCreate;
        public bool CanCreate
        {
            get => _canCreate;
            set
            {
                if (_canCreate == value) return;
                _canCreate = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Recomputed after each reload and each tap as CanCreate &amp;&amp; SelectedCount == 0.
        /// For example, with CanCreate true and 2 items picked it becomes false.
        /// </summary>
        private bool _allowCreate;
        public bool AllowCreate
        {
            get => _allowCreate;
            set
            {
                if (_allowCreate == value) return;
                _allowCreate = value;
                RaisePropertyChanged();
            }
        }

        private string _searchText;
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                if (string.Equals(_searchText, value, StringComparison.Ordinal)) return;
                _searchText = value;
                RaisePropertyChanged();
                // Runs after notification on every distinct assignment, so each keystroke
                // refilters the list.
                SearchTextChanged(_searchText);
            }
        }

        private ICommand _createCommand;
        public ICommand CreateCommand
        {
            get => _createCommand;
            set
            {
                if (Equals(_createCommand, value)) return;
                _createCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _itemSelectedCommand;
        public ICommand ItemSelectedCommand
        {
            get => _itemSelectedCommand;
            set
            {
                if (Equals(_itemSelectedCommand, value)) return;
                _itemSelectedCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _goToCreationCommand;
        public ICommand GoToCreationCommand
        {
            get => _goToCreationCommand;
            set
            {
                if (Equals(_goToCreationCommand, value)) return;
                _goToCreationCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _applyChangesCommand;
        public ICommand ApplyChangesCommand
        {
            get => _applyChangesCommand;
            set
            {
                if (Equals(_applyChangesCommand, value)) return;
                _applyChangesCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                RaisePropertyChanged();
            }
        }

        private List<string>  _alreadyRelatedEntityIds = new List<string>();
        /// <summary>
        /// Entity ids to exclude from the pickable list. The exclusion is applied only when
        /// UpdateRecords next rebuilds the items.
        /// </summary>
        public List<string> AlreadyRelatedEntityIds
        {
            get => _alreadyRelatedEntityIds;
            set
            {
                if (Equals(AlreadyRelatedEntityIds, value)) return;
                _alreadyRelatedEntityIds = value;
                RaisePropertyChanged();
            }
        }

        public RelatedRecordSelectionViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(
            navigationService,
            teamNavigationService,
            eventAggregator,
            navigationMenuViewModel,
            logger)
        {
            // The item command receives the tapped item as its parameter. The apply and creation
            // commands wrap async methods.
            ItemSelectedCommand = new Command<SelectableListItemViewModel>(ItemSelected);
            ApplyChangesCommand = new Command(async () => await ApplyChanges());
            CloseCommand = new Command(GoBack);
            GoToCreationCommand = new Command(async () => await GoToCreationPage());
        }

        /// <summary>
        /// Order matters. CanCreate and AlreadyRelatedEntityIds must be set before UpdateRecords,
        /// because the rebuild derives AllowCreate from CanCreate and filters by the ids. Cached
        /// records load before the sync starts. IsSingleSelect is read only after those awaits
        /// finish.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            if (parameters.TryGetValue("EntityTypeId", out WorkItemEntityType entityType))
            {
                _moduleItem = HostedModuleService.GetModuleItemForType(entityType);
                parameters.TryGetValue<bool>("AllowRelatedRecordCreate", out bool  allowCreate);
                // A missing "AllowRelatedRecordCreate" parameter leaves allowCreate false.
                // Short-circuiting means GetCanCreate is awaited only when the caller allows
                // creation and a module item exists.
                CanCreate = allowCreate && _moduleItem != null && await _moduleItem.GetCanCreate(ProjectIdentifier);
                _relatableEntity = RelatedRecordService.GetRelatableEntityForType(entityType);
                EntityDisplay = _relatableEntity != null ? ModuleNames?.GetModuleName(_relatableEntity.EntityType, true) : string.Empty;
                // Without this parameter the id list stays empty, so no record is excluded.
                if (parameters.TryGetParameter<List<string>>("AlreadyRelatedEntities", out var alreadyRelatedEntityIds))
                {
                    AlreadyRelatedEntityIds = alreadyRelatedEntityIds;
                }

                // The disk load is awaited first. The sync is started but not awaited, and its
                // progress and completion arrive through OnSyncChanged.
                await UpdateRecords();
                await LoadingState.NetworkStarted();
                _relatableEntity?.SyncItems(ProjectIdentifier);
            }

            if (parameters.TryGetValue("IsSingleSelect", out bool isSingleSelect))
            {
                IsSingleSelect = isSingleSelect;
            }
        }

        /// <summary>
        /// Sync events for other sync types are ignored. Busy events mark the network as loading,
        /// and a finished sync reloads the list from disk.
        /// </summary>
        protected override async void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (_relatableEntity == null) return;
            if (syncStateChange.SyncType == _relatableEntity.SyncType)
            {
                if (syncStateChange.IsBusy)
                {
                    await LoadingState.NetworkStarted();
                    IsListSyncing = true;
                }
                else
                {
                    await LoadingState.NetworkFinished();
                    IsListSyncing = false;
                    // Reloading rebuilds every item; picks made before the sync finished are
                    // carried over to the new items.
                    await UpdateRecords();
                }
            }
        }

        /// <summary>
        /// With picks pending, an action sheet offers Apply or Discard. Cancel or dismissing the
        /// sheet keeps the page open. Apply leaves shouldPop false because ApplyChanges pops the
        /// page itself. Discard pops without returning anything.
        /// </summary>
        protected override async void GoBack()
        {
            bool shouldPop = false;
            if (SelectedCount > 0)
            {
                string selection = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.ApplyRelatedRecordWarning, FieldLocalization.Cancel, null,
                    new []
                    {
                        FieldLocalization.Apply,
                        FieldLocalization.Discard
                    });
                if (selection == FieldLocalization.Discard)
                {
                    shouldPop = true;
                }
                else if (selection == FieldLocalization.Apply)
                {
                    await ApplyChanges();
                }
            }
            else
            {
                shouldPop = true;
            }

            if (shouldPop)
            {
                base.GoBack();
            }
        }

        /// <summary>
        /// Disk loading is marked started before the null check. The loading state then reflects
        /// whether the entity returned any records, and the list rebuild runs on the main thread.
        /// </summary>
        private async Task UpdateRecords()
        {
            await LoadingState.DiskStarted();

            if (_relatableEntity == null) return;

            List<RelatedRecord> records = await _relatableEntity.GetRelatableRecordsForProject(ProjectIdentifier);

            if (records.Any())
            {
                await LoadingState.DiskFinishedWithContent();
            }
            else
            {
                await LoadingState.DiskFinishedZeroContent();
            }

            // The work is queued rather than run inline, so callers awaiting UpdateRecords resume
            // before the list has been rebuilt.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Each call creates new item view models; records picked before the reload stay picked.
                var previouslySelectedIds = _allRelatableRecords.Where(x => x.IsSelected).Select(x => ((RelatedRecord)x.Item).OtherEntityId).ToList();
                // Replaces the master list with fresh, unselected items. The loop below restores
                // earlier picks by matching OtherEntityId.
                _allRelatableRecords = RemoveAlreadyRelatedRecordsFromAllPotentiallyRelatableRecords(records);
                foreach (var item in _allRelatableRecords)
                {
                    if (previouslySelectedIds.Contains(((RelatedRecord)item.Item).OtherEntityId))
                    {
                        item.IsSelected = true;
                    }
                }
            
                // Reapplies the current search so the bound list points at the new item instances
                // rather than the discarded ones.
                SearchTextChanged(_searchText);
                CanApply = _allRelatableRecords.Any(x => x.IsSelected);
                SelectedCount = _allRelatableRecords.Count(x => x.IsSelected);
                AllowCreate = CanCreate && SelectedCount == 0;

                string moduleName = ModuleNames.GetModuleName(_relatableEntity.EntityType, false);
                EmptyListTitle = string.Format(FieldLocalization.EmptyEntitiesTitle, moduleName);
                EmptyListText = string.Format(FieldLocalization.EmptyEntitiesText, moduleName);
            });

        }
        /// <summary>
        /// Keeps records whose OtherEntityId is not in AlreadyRelatedEntityIds, using
        /// case-sensitive string equality, and wraps each one in an unselected item. For example,
        /// records A, B and C with the id list [B] yield items for A and C.
        /// </summary>
        public List<SelectableListItemViewModel> RemoveAlreadyRelatedRecordsFromAllPotentiallyRelatableRecords(List<RelatedRecord> allRelatableRecords)
        {
            return allRelatableRecords.Where(x => !AlreadyRelatedEntityIds.Any(y => y.Equals(x.OtherEntityId))).Select(x => new SelectableListItemViewModel(x, string.Empty) { IsSelected = false }).ToList();
        }


        /// <summary>
        /// Matches records case-insensitively by substring on OtherEntityDisplayString, lowering
        /// both sides with ToLower. A null or empty search shows every item, and records with a
        /// null display string never match a search. For example, "pump" matches "Water Pump 3".
        /// </summary>
        private void SearchTextChanged(string search)
        {
            IEnumerable<SelectableListItemViewModel> filteredList;
            if (string.IsNullOrEmpty(search))
            {
                filteredList = _allRelatableRecords;
            }
            else
            {
                string lowerCaseSearch = search.ToLower();
                filteredList = _allRelatableRecords.Where(x =>
                {
                    bool value = false;
                    if (x.Item is RelatedRecord item)
                    {
                        value = item.OtherEntityDisplayString != null && item.OtherEntityDisplayString.ToLower().Contains(lowerCaseSearch);
                    }
                    return value;
                });
            }

            // The filter is lazy, so it is evaluated here on the main thread against whatever
            // _allRelatableRecords holds when ReplaceRange runs.
            Device.BeginInvokeOnMainThread(() =>
            {
                RelatableRecords.ReplaceRange(filteredList);
                IsEmptySearch = !string.IsNullOrEmpty(search) && !RelatableRecords.Any();
            });

        }

        /// <summary>
        /// A null argument is ignored. In single-select mode, tapping the selected item deselects
        /// it, and tapping any other item clears every selection before selecting that one. In
        /// multi-select mode each tap toggles only the tapped item.
        /// </summary>
        private void ItemSelected(SelectableListItemViewModel record)
        {
            if (record != null)
            {
                if (IsSingleSelect)
                {
                    if (record.IsSelected)
                    {
                        record.IsSelected = !record.IsSelected;
                    }
                    else
                    {
                        var wasSelected = record;
                        // ToList forces the lambda to run, clearing every item in the master list,
                        // including items hidden by the search filter.
                        _allRelatableRecords.Select(x =>
                        {
                            x.IsSelected = false;
                            return x;
                        }).ToList();
                        // wasSelected refers to the same object as record, and the loop has just
                        // cleared it. The negation therefore always selects the tapped item.
                        record.IsSelected = !wasSelected.IsSelected;
                    }
                }
                else
                {
                    record.IsSelected = !record.IsSelected;
                }

                // The counts and flags are taken over the master list so that hidden selections
                // still count.
                CanApply = record.IsSelected || _allRelatableRecords.Any(x => x.IsSelected);
                SelectedCount = _allRelatableRecords.Count(x => x.IsSelected);
                AllowCreate = CanCreate && SelectedCount == 0;
            }
        }

        /// <summary>
        /// Returns the selected RelatedRecord objects to the previous page under
        /// "SelectedRelatedRecords" by popping this page.
        /// </summary>
        private async Task ApplyChanges()
        {
            if (CanApply)
            {
                Debug.WriteLine("Aboutto apply changes");
                var navParams = new NavigationParameters();
                var selectedRecords = _allRelatableRecords.Where(x => x.IsSelected).Select(x => (RelatedRecord)x.Item).ToList();
                navParams.Add("SelectedRelatedRecords",  selectedRecords);
                await TeamNavigationService.Pop(navParams, true);
            }
        }

       /// <summary>
       /// Checks the same condition as AllowCreate, so a command invoked while items are picked
       /// does nothing. The current IsSingleSelect mode is passed on to the creation flow.
       /// </summary>
       private async Task GoToCreationPage()
        {
            if (CanCreate && SelectedCount == 0)
            {
                await _moduleItem.NavigateToWorkItemCreate(ProjectIdentifier, PrismNavigationService, true, IsSingleSelect);
            }
        }
    }
}
