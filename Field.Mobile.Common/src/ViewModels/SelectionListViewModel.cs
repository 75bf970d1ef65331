using Field.Models;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Field.Mobile.Common.ViewModels
{
    public class SelectionListViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>, IConfirmDeepLinkNavigationAsync
    {
        #region Private Variables

        private ProjectIdentifier _projectIdentifier;

        private DelegateCommand _backCommand;
        private DelegateCommand<object> _multiSelectItemSelectedCommand;
        private DelegateCommand _completeCommand;
        private DelegateCommand _updateListCommand;
        private List<SelectableListItemViewModel> _itemSource = new List<SelectableListItemViewModel>();
        private string _createEditListTitle;
        private string _createEditListSubtitle;
        private string _rightButtonIconFile;
        private Func<object, string, bool> _searchPredicate;
        private bool _isEmptySearchResults;
        private bool _isMultiSelect;
        private bool _isGrouped = false;
        private bool _showExpanded = false;
        private SelectableListItemViewModel _selectedItem;
        private bool _isSearchVisible = true;
        private bool _isRightButtonVisible;
        private bool _isRefreshing;
        private bool _isRefreshingEnabled;
        private ICommand _refreshListCommand;

        /// <summary>
        /// Settings factory to determine behavior of this list at runtime
        /// </summary>
        private ISelectionListSettingsFactory _selectionListSettingsFactory;

        private IList _originalSelections;
        private IList _visibleItems;
        private string _selectedParamForBack;
        private bool _isLoaded = false;
        private bool _isLeaving = false;

        private INavigationParameters _navParameters;

        private ISelectionListSettings _selectionListSettings;
        private SelectionListType _listType;

        #endregion

        #region Properties
        public ISelectionListSettingsFactory SelectionListSettingsFactory
        {
            get => _selectionListSettingsFactory;
            set { SetProperty(ref _selectionListSettingsFactory, value); }
        }

        public ICommand BackCommand => _backCommand ?? (_backCommand=new DelegateCommand(async () => await CloseCreateEditList(canceled: true)));

        public ICommand MultiSelectItemSelectedCommand => _multiSelectItemSelectedCommand ?? (_multiSelectItemSelectedCommand = new DelegateCommand<object>(OnMutliSelectItemSelected));

        public ICommand CompleteCommand => _completeCommand ?? (_completeCommand = new DelegateCommand(async () => await ExecuteCompleteCommand()));

        /// <summary>
        /// Used to update the item source at runtime, IE if the collection of items ever changes
        /// IE adding or deleting a notetemplate outside the app
        /// </summary>
        public ICommand UpdateListCommand => _updateListCommand ?? (_updateListCommand = new DelegateCommand(async () => await PopulateItemSource(_selectionListSettings)));

        public List<SelectableListItemViewModel> ItemSource
        {
            get => _itemSource;
            private set
            {
                // Reference equality: a new list with the same contents is still assigned and
                // still raises change notifications.
                if (Equals(ItemSource, value))
                {
                    return;
                }

                _itemSource = value;

                // Raise IsEmptySource here b/c when setting IsEmptySearchResults to false it wont raise IsEmptySource -
                // if but IsEmptySource value doesnt change.
                RaisePropertyChanged(nameof(IsEmptySource));
                RaisePropertyChanged(nameof(ListHasItems));
                RaisePropertyChanged(nameof(ItemSource));
            }
        }
        public string CreateEditListTitle
        {
            get => _createEditListTitle;
            set => SetProperty(ref _createEditListTitle, value);
        }

        public string CreateEditListSubtitle
        {
            get => _createEditListSubtitle;
            set => SetProperty(ref _createEditListSubtitle, value);
        }

        public string RightButtonIconFile
        {
            get => _rightButtonIconFile;
            set => SetProperty(ref _rightButtonIconFile, value);
        }

        public Func<object, string, bool> SearchPredicate
        {
            get => _searchPredicate;
            set => SetProperty(ref _searchPredicate, value);
        }

        public bool IsEmptySearchResults
        {
            get => _isEmptySearchResults;
            set
            {
                if (_isEmptySearchResults == value)
                {
                    return;
                }

                _isEmptySearchResults = value;

                // We need to raise PropertyChanged for our dependent properties as well - Since our dependent
                // properties depend on the data source and not just on their backing fields (See: IsEmptySource)
                RaisePropertyChanged(nameof(IsEmptySource));
                RaisePropertyChanged(nameof(ListHasItems));
                RaisePropertyChanged(nameof(IsEmptySearchResults));
            }
        }

        /// <summary>
        /// Empty source and empty search results never both show: when the search finds nothing,
        /// only IsEmptySearchResults is true.
        /// </summary>
        public bool IsEmptySource => IsEmptySearchResults is false && (ItemSource is null || ItemSource.Count is 0);

        /// <summary>
        /// True only when the source has items and the current search matched something.
        /// </summary>
        public bool ListHasItems => IsEmptySource is false && IsEmptySearchResults is false;

        public bool IsMultiSelect
        {
            get => _isMultiSelect;
            set
            {
                if (_isMultiSelect == value)
                {
                    return;
                }

                _isMultiSelect = value;
                RaisePropertyChanged(nameof(IsMultiSelect));
            }
        }

        public bool IsGrouped
        {
            get => _isGrouped;
            set
            {
                if (_isGrouped == value)
                {
                    return;
                }

                _isGrouped = value;
                RaisePropertyChanged(nameof(IsGrouped));
            }
        }

        public bool ShowExpanded
        {
            get => _showExpanded;
            set
            {
                if (_showExpanded == value)
                {
                    return;
                }

                _showExpanded = value;
                RaisePropertyChanged(nameof(ShowExpanded));
            }
        }

        public bool IsSearchVisible
        {
            get => _isSearchVisible;
            set
            {
                if (_isSearchVisible == value)
                {
                    return;
                }

                _isSearchVisible = value;
                RaisePropertyChanged(nameof(IsSearchVisible));
            }
        }

        public bool IsRightButtonVisible
        {
            get => _isRightButtonVisible;
            set
            {
                if (_isRightButtonVisible == value)
                {
                    return;
                }

                _isRightButtonVisible = value;
                RaisePropertyChanged(nameof(IsRightButtonVisible));
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value)
                {
                    return;
                }

                _isRefreshing = value;
                RaisePropertyChanged(nameof(IsRefreshing));
            }
        }

        public bool IsRefreshingEnabled
        {
            get => _isRefreshingEnabled;
            set
            {
                if (_isRefreshingEnabled == value)
                {
                    return;
                }

                _isRefreshingEnabled = value;
                RaisePropertyChanged(nameof(IsRefreshingEnabled));
            }
        }

        public ICommand RefreshListCommand
        {
            get => _refreshListCommand;
            set
            {
                if (Equals(_refreshListCommand, value))
                {
                    return;
                }

                _refreshListCommand = value;
                RaisePropertyChanged(nameof(RefreshListCommand));
            }
        }

        public SelectableListItemViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                if (Equals(_selectedItem, value))
                {
                    return;
                }

                // Null is ignored rather than stored, so a list control clearing its selection
                // never wipes the chosen item before closing.
                if (value != null)
                {
                    // Dont update SelectedItem if its an DateModifiedExpander - Or else when user closes searched list
                    // they wont get their search results as they will have been removed - Everything just behaves better with this check.
                    _selectedItem = (value.IsExpander) ? _selectedItem : value;

                    RaisePropertyChanged(nameof(SelectedItem));

                    OnItemSelected(value);
                }
            }
        }

        private string SelectedParamForBack
        {
            get => _selectedParamForBack;
            set => SetProperty(ref _selectedParamForBack, value);
        }
        #endregion

        public SelectionListViewModel(INavigationService navigationService,
        ITeamNavigationService teamNavigationService,
        Prism.Events.IEventAggregator eventAggregator,
        INavigationMenuViewModel navigationMenuViewModel,
        ILogger logger,
        ISelectionListSettingsFactory selectionListSettingsFactory) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            SelectionListSettingsFactory = selectionListSettingsFactory;
        }

        #region Lifecycle Methods
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _navParameters = parameters;
            // Reset so selections made while the list is reloading do not close the screen until
            // PopulateItemSource has finished.
            _isLoaded = false;

            _projectIdentifier = _navParameters.GetProjectIdentifierFromParams();

            // Get the items to display
            if (_navParameters.ContainsKey(CreateEditListNavParams.AvailableListItems))
            {
                _visibleItems = _navParameters[CreateEditListNavParams.AvailableListItems] as IList;
            }

            // Configure The View Based On Parameters - Multi Select Option
            if (_navParameters.ContainsKey(CreateEditListNavParams.IsMultiSelect))
            {
                _navParameters.TryGetValue(CreateEditListNavParams.IsMultiSelect, out bool isMultiSelect);
                IsMultiSelect = isMultiSelect;
                // Multi-select clears the icon here, but ConfigureSelectionListSettings runs later
                // and sets it again from the settings.
                RightButtonIconFile = null;
            }

            // Configure The View Based On Parameters - Param to use for 'back navigation'
            if (_navParameters.ContainsKey("BackNavigationParamName"))
            {
                _navParameters.TryGetValue("BackNavigationParamName", out string paramForBackName);
                SelectedParamForBack = paramForBackName;
            }

            // Configure The View Based On The 'ListType' - This defines the search predicate, view title,
            // Contents of the search field etc etc.
            _listType = _navParameters.GetParameter<SelectionListType>(CreateEditListNavParams.ListType);
            // This must run after the back-navigation parameter is read, because
            // ConfigureSelectionListSettings only fills SelectedParamForBack when it is still
            // null.
            _selectionListSettings = ConfigureSelectionListSettings(_listType);

            // Called before RefreshListCommand is read and the list is populated; this call is not
            // null-checked, so ConfigureSelectionListSettings must return settings.
            _selectionListSettings.StartInitialPull(_navParameters, SyncManager);

            // Get the list of SelectableListItemModel objects
            RefreshListCommand = _selectionListSettings?.RefreshListCommand;
            await PopulateItemSource(_selectionListSettings);

            _isLoaded = true;
            // Read after the first population so a sync already running at load shows as fetching;
            // its completion is handled in OnSyncChanged.
            IsFetchingData = SyncManager.IsSyncingItem<Project>(_projectIdentifier.ProjectId);
        }

        /// <summary>
        /// Overridden so we can update the navigation parameters, as necessary - With PopToRootAsync being used 
        /// it doesn't seem like new 'NavigationParameters' are instantiated (or at least the correct ones) - IE
        /// this is used for the NoteList 'CustomCompleteCommand' because not of the new listtype or 'selectedparamforback' 
        /// we're supposed to get.
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
            {
                return;
            }

            // Only a navigation that is not new replaces the parameters, so a pop back to this
            // page can supply a new list type or back parameter to CustomCompleteCommand.
            _navParameters = parameters;
        }

        /// <summary>
        /// If the user has selected items in the dialog and the app is backgrounded, persist these selections for
        /// state restoration
        /// </summary>
        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();

            // Only flagged rows are saved; when none are flagged nothing is written, leaving any
            // earlier saved data in place.
            var selected = ItemSource.Where(x => x.IsSelected).ToList();
            if (selected.Any())
            {
                StateRestoreService.SaveData<IEnumerable<object>>("CreateEditListSelectedItem", selected.Select(x => x?.Item));
                Logger.Log($"[CreateEditList]: Saving data for state restoration: {selected.Count} selected items");
            }
        }
        protected override async void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);

            if (_isLeaving)
            {
                return;
            }

            // Only syncs of the Project type for this screen's project identifier are handled;
            // other sync events are ignored.
            if (syncStateChange.SyncType == typeof(Project) &&
                syncStateChange.Id is ProjectIdentifier &&
                ((ProjectIdentifier)syncStateChange.Id).Equals(_projectIdentifier))
            {
                IsFetchingData = syncStateChange.IsBusy;
                // Note: We're relying on 'SyncManager.IsSyncingItem<Field.Models.Projects>(_projectId)' up in our
                // early call to 'StartInitialPull' to do our stuff - But just in case lets cover some base cases and 
                // listen for syncs here - The issue is there isnt yet a wasy to know if the sync with the server was
                // sucessful or not here - Which means there'd be a potential sync'ing loop if we repeatedly post a pull request - Which
                // we dont want.
                if (IsFetchingData is false)
                {
                    await SetViewPropertiesForType();
                }
            }
        }
        #endregion

        #region Commands
        public async Task ExecuteCompleteCommand()
        {
            // A custom complete command replaces the normal close entirely, and receives the
            // current navigation parameters.
            if (_selectionListSettings.CustomCompleteCommand != null)
                _selectionListSettings.CustomCompleteCommand.Execute(_navParameters);
            else
                await CloseCreateEditList(canceled: false);
        }

        private async void OnItemSelected(SelectableListItemViewModel selected)
        {
            // If a Date Modified Expander is selected - Populate the list again.
            if (selected.IsExpander)
            {
                ShowExpanded = true;
                await SetViewPropertiesForType();
            }
            // Only close on selected if the items have been populated - Better than doing a check that
            // `SelectedItem != null` because that gets set to null if user clicks a dateexpander and searched results
            // are closed - Or if the default selectedItem goes away - IE nav param is a selected item that lets you select a 
            // 'NoteTemplate Name' - IF that item has been deleted, by the time you get back 'SelectedItem' will likely be 
            // null because the item is no longer in the collection.
            else if (_isLoaded)
            {
                await CloseCreateEditList(canceled: false);
            }
        }

        private void OnMutliSelectItemSelected(object item)
        {
            if (item is SelectableListItemViewModel listItem)
            {
                listItem.IsSelected = !listItem.IsSelected;
            }
        }
        #endregion

        #region Helpers
        private async Task CloseCreateEditList(bool canceled)
        {
            if (CanNavigate)
            {
                // CanNavigate is cleared before the awaited pop so a second tap or command cannot
                // start another close while the first is in flight.
                CanNavigate = false;
                // Cleared so a selection arriving during the close is not treated as a fresh pick
                // by OnItemSelected.
                _isLoaded = false;
                // Once leaving, OnSyncChanged returns early, so a sync finishing during the pop
                // cannot reload the list of a closing screen.
                _isLeaving = true; // Prevent false sync event from the ProjectPartialPullManager
                object selected = null;

                if (IsMultiSelect)
                {
                    // Cancelling a multi-select returns the selections the screen opened with
                    // (possibly null), not the current toggles; completing returns the Item of
                    // every toggled row.
                    selected = canceled ? _originalSelections : ItemSource.Where(x => x.IsSelected).Select(x => x.Item).ToList();
                }
                else
                {
                    // Single-select leaves exactly one row flagged: the chosen one, or none when
                    // nothing is chosen.
                    ItemSource.ForEach(x => x.IsSelected = false);
                    if (_selectedItem != null)
                    {
                        _selectedItem.IsSelected = true;
                        selected = _selectedItem?.Item;
                    }
                    else
                    {
                        selected = null;
                    }
                }

                await TeamNavigationService.PopCreateEditListModal(SelectedParamForBack, selected);

                CanNavigate = true;
            }
        }

        private ISelectionListSettings ConfigureSelectionListSettings(SelectionListType listType)
        {
            var settings = SelectionListSettingsFactory.Resolve(listType);

            // Dont update 'SelectedParamForBack' if the navigation parameters have already set it.
            SelectedParamForBack = SelectedParamForBack ?? settings.SelectedParamForBack;

            IsGrouped = settings.IsGrouped;
            CreateEditListTitle = settings.EditListTitle;
            CreateEditListSubtitle = settings.EditListSubTitle;
            IsSearchVisible = settings.IsSearchVisible;
            SearchPredicate = settings.SearchPredicate;
            RightButtonIconFile = settings.RightButtonIconFileName;
            // The right button is shown for multi-select (to confirm) or when the settings give
            // their own complete action.
            IsRightButtonVisible = settings.CustomCompleteCommand != null || IsMultiSelect;
            settings.TeamNavigationService = TeamNavigationService;
            settings.UpdateListCommand = UpdateListCommand;
            IsRefreshingEnabled = settings.IsRefreshEnabled;

            return settings;
        }

        private async Task PopulateItemSource(ISelectionListSettings listSettings)
        {
            var rawItemSource = await listSettings.GetItemSourceAsync(_navParameters, ShowExpanded);

            // Omitted items are filtered before selection is applied, so an omitted item is never
            // flagged even if it is in the initial selections.
            ItemSource = OmitItemsByParameter(rawItemSource, _navParameters);

            SelectInitialItems(listSettings);

            // Cleared after every population so the pull-to-refresh spinner stops whichever path
            // triggered the reload.
            IsRefreshing = false;
        }
        /// <summary>
        /// Sets the following view properties:
        /// IsGrouped
        /// CreateEditListTitle
        /// CreateEditListSubtitle
        /// IsSearchVisible
        /// SearchPredicate
        /// Item Source
        /// </summary>
        /// <returns>Task</returns>
        private async Task SetViewPropertiesForType()
        {
            // Settings are resolved again rather than reusing _selectionListSettings, so this new
            // instance does not get TeamNavigationService, UpdateListCommand or the refresh
            // settings that ConfigureSelectionListSettings sets.
            var listSettings = SelectionListSettingsFactory.Resolve(_listType);

            // Dont update 'SelectedParamForBack' if the navigation parameters have already set it.
            SelectedParamForBack = SelectedParamForBack ?? listSettings.SelectedParamForBack;
            IsGrouped = listSettings.IsGrouped;

            // Get the list of SelectableListItemModel objects
            var itemSource = await listSettings.GetItemSourceAsync(_navParameters, ShowExpanded);

            CreateEditListTitle = listSettings.EditListTitle;
            CreateEditListSubtitle = listSettings.EditListSubTitle;
            IsSearchVisible = listSettings.IsSearchVisible;
            SearchPredicate = listSettings.SearchPredicate;

            ItemSource = OmitItemsByParameter(itemSource, _navParameters);

            SelectInitialItems(listSettings);
        }

        /// <summary>
        /// Removes items that are listed as being 'omitted' from the selection list.  IE if a user adds
        /// a note to a template, don't allow them to add the same template again (so create duplicate notes)
        /// </summary>
        /// <param name="itemSource">List of items to filter.</param>
        /// <returns>Filtered list of items.</returns>
        private static List<SelectableListItemViewModel> OmitItemsByParameter(IEnumerable<SelectableListItemViewModel> itemSource, INavigationParameters navParameters)
        {
            IEnumerable<object> omittedItems = Enumerable.Empty<object>();
            if (navParameters.ContainsKey(CreateEditListNavParams.OmittedItems))
            {
                // A parameter that is present but not an IList (or is null) leaves the omitted set
                // empty, so nothing is filtered out.
                omittedItems = (navParameters[CreateEditListNavParams.OmittedItems] as IList)?.OfType<object>() ?? omittedItems;
            }

            // Keeps only items whose Item has no match in the omitted set, compared with default
            // equality. E.g. items A, B, C with omitted [B] give A, C; an item matching two
            // omitted entries is still dropped once and never duplicated.
            return itemSource.GroupJoin(omittedItems, vm => vm.Item, o => o, (vm, os) => os.Any() ? null : vm).Where(vm => vm != null).ToList();
        }

        private void SelectInitialItems(ISelectionListSettings listSettings)
        {
            // Set 'original' item selection - To be used if user cancels multi select mode.
            if (_navParameters.ShouldRestoreState())
            {
                // Restored state takes priority over any InitialSelectedItems parameter.
                _originalSelections = listSettings.StateRestoreSelection(StateRestoreService);
                Logger.Log($"[CreateEditList]: Restoring data: OrignalSelections Count = {_originalSelections?.Count}");
            }
            else if (_navParameters.ContainsKey(CreateEditListNavParams.InitialSelectedItems))
            {
                _originalSelections = _navParameters[CreateEditListNavParams.InitialSelectedItems] as IList;
            }

            // When neither restored state nor initial selections exist, earlier selections and
            // flags are left as they were.
            if (_originalSelections != null)
            {
                foreach (var selectableListItem in ItemSource)
                {
                    // Rows with no Item, such as expanders, keep their current flag and are never
                    // matched against the selections.
                    if (selectableListItem.Item is null) continue;

                    selectableListItem.IsSelected = _originalSelections.Contains(selectableListItem.Item);
                }

                if (!IsMultiSelect)
                {
                    // Single-select starts from the first listed item found in the original
                    // selections; SelectedItem is bypassed here so no close is triggered during
                    // population.
                    _selectedItem = ItemSource.FirstOrDefault(x => (x.Item != null) && _originalSelections.Contains(x.Item));
                }
            }
        }
        #endregion

        #region IConfirmDeepLinkNavigationAsync

        public Task<bool> CanDeepLinkNavigateAsync()
        {
            return Task.FromResult(false);
        }

        #endregion IConfirmDeepLinkNavigationAsync
        public override void Destroy()
        {
            base.Destroy();
            // The settings are released along with the view model because they hold this page's
            // navigation service and UpdateListCommand.
            _selectionListSettings?.Destroy();
        }
    }
}
