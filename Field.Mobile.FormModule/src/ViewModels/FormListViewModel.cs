/*
 * Backs a project's form list: it loads that project's forms and applies the saved filter, the
 * saved sort and a typed search text. It also keeps the cells current as sync, send and post-state
 * events arrive. Initialize reads the project identifier from the navigation parameters and
 * restores the saved sort. It then starts background pulls of forms, templates and lookup items,
 * and requests the first list load. The overrides give the base list class the items, the search
 * match, the cell for each form and the equality test. Nearly every service call is keyed on
 * ProjectIdentifier, so it must be set in Initialize before the list, sort or filter members do
 * useful work.
 */
using System;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using Field.Mobile.Common.ViewModels;
using Prism.Events;
using Prism.Navigation;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.DTOs.Enums;
using System.Linq;
using System.Collections.Generic;
using Field.Mobile.Common.Helpers;
using Field.Strings;
using Field.Mobile.Common.Events;
using System.Threading;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.FormModule.ViewModels.Controls;
using Field.Mobile.FormModule.Extensions;
using Field.Models.PullQueryParams;
using Common.Events;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// The generic arguments tie the base list to Form entities, shown as FormCellViewModel cells,
    /// with IFormNavigationService as its navigation service type.
    /// </summary>
    public class FormListViewModel : ItemListBaseViewModel<Form, FormCellViewModel, IFormNavigationService>
    {
        #region Fields

        private IConnectionService _connectionService;
        private IProjectService _projectService;
        private IListFilterService _filterService;
        private IListPageNavigationGuard _listPageNavigationGuard;
        private IFormService _formService;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        /// <summary>
        /// Replaced on every GetCurrentItems call with the filter saved for this project; null
        /// means no filter is saved, which also sets IsFilterActive to false.
        /// </summary>
        private FormListFilter _currentFilter;
        private List<string> _currentStateFilterDisplays;
        private List<string> _currentTemplateFilterDisplays;
        private List<string> _currentCategoryFilterDisplays;
        /// <summary>
        /// The defaults are modification order, descending; Initialize overwrites both with the
        /// values saved for this project and form list.
        /// </summary>
        private SortOption _currentSort = SortOption.Modified;
        private bool _isPickingSort;
        private bool _isDescendingSort = true;
        private ProjectIdentifier _projectIdentifier;
        private ICommand _navigateToDetailCommand;
        /// <summary>
        /// Backing field for the _formIdentifier property; holds the identifier passed on by the
        /// last NavigateToDetailAsync, or ProjectItemIdentifier.Empty.
        /// </summary>
        private ProjectItemIdentifier _drawingRevisionIdentifier;
        private ICommand _changeFilterCommand;
        private ICommand _changeSortCommand;
        private ICommand _sortCommand;
        private ICommand _deleteCommand;
        private ICommand _freshFormListCommand;

        #endregion

        #region Properties

        #region Dependency injection services

        /// <summary>
        /// Unity fills these properties by property injection after construction, so the
        /// constructor cannot use them; it works only with its own parameters.
        /// </summary>
        [Dependency]
        public IConnectionService ConnectionService
        {
            get { return _connectionService; }
            set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get { return _projectService; }
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IListFilterService FilterService
        {
            get { return _filterService; }
            set
            {
                if (Equals(_filterService, value)) return;
                _filterService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get { return _listPageNavigationGuard; }
            set
            {
                if (Equals(_listPageNavigationGuard, value)) return;
                _listPageNavigationGuard = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IFormService FormService
        {
            get { return _formService; }
            set
            {
                if (Equals(_formService, value)) return;
                _formService = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// Reports Form as the content type whose syncing this list follows.
        /// </summary>
        protected override Type SyncingContentType => typeof(Form);

        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get { return _quickNavFooterViewModel; }
            set
            {
                if (Equals(_quickNavFooterViewModel, value)) return;
                _quickNavFooterViewModel = value;
                RaisePropertyChanged();
            }
        }

        public FormListFilter CurrentFilter
        {
            get { return _currentFilter; }
            set
            {
                if (Equals(_currentFilter, value)) return;
                _currentFilter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// List&lt;string&gt; does not override Equals, so this compares references: each new list
        /// assigned in SetFilterDisplayStrings raises a change even when its entries match the old
        /// ones, while adding to the current list raises none.
        /// </summary>
        public List<string> CurrentStateFilterDisplays
        {
            get { return _currentStateFilterDisplays; }
            set
            {
                if (Equals(CurrentStateFilterDisplays, value)) return;
                _currentStateFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentTemplateFilterDisplays
        {
            get { return _currentTemplateFilterDisplays; }
            set
            {
                if (Equals(CurrentTemplateFilterDisplays, value)) return;
                _currentTemplateFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentCategoryFilterDisplays
        {
            get { return _currentCategoryFilterDisplays; }
            set
            {
                if (Equals(CurrentCategoryFilterDisplays, value)) return;
                _currentCategoryFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public SortOption CurrentSort
        {
            get { return _currentSort; }
            set
            {
                if (_currentSort == value) return;
                _currentSort = value;
                RaisePropertyChanged();
            }
        }

        public bool IsPickingSort
        {
            get { return _isPickingSort; }
            set
            {
                if (_isPickingSort == value) return;
                _isPickingSort = value;
                RaisePropertyChanged();
            }
        }

        public bool IsDescendingSort
        {
            get { return _isDescendingSort; }
            set
            {
                if (_isDescendingSort == value) return;
                _isDescendingSort = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Set once from the navigation parameters in Initialize and compared with the default
        /// equality comparer, so an equal identifier raises no change.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier
        {
            get { return _projectIdentifier; }
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// When a host sets this command, NavigateToDetailAsync hands the chosen identifier to it
        /// instead of pushing the carousel page itself.
        /// </summary>
        public ICommand NavigateToDetailCommand
        {
            get { return _navigateToDetailCommand; }
            set
            {
                if (Equals(_navigateToDetailCommand, value)) return;
                _navigateToDetailCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Records the identifier chosen in NavigateToDetailAsync, including
        /// ProjectItemIdentifier.Empty when no form was given on a master-detail layout.
        /// </summary>
        public ProjectItemIdentifier _formIdentifier
        {
            get { return _drawingRevisionIdentifier; }
            set
            {
                if (EqualityComparer<ProjectItemIdentifier>.Default.Equals(_drawingRevisionIdentifier, value)) return;
                _drawingRevisionIdentifier = value;
                RaisePropertyChanged();
            }
        }

        #region Commands

        /// <summary>
        /// Each command is created on first read and cached in its field, so bindings get the same
        /// instance every time.
        /// </summary>
        public ICommand ChangeFilterCommand => _changeFilterCommand ?? (_changeFilterCommand = new Command(GoToFilterPage));

        /// <summary>
        /// Only opens sort picking; SortCommand applies the choice. The extra RaisePropertyChanged
        /// notifies even when IsPickingSort was already true and the setter returned early.
        /// </summary>
        public ICommand ChangeSortCommand => _changeSortCommand ?? (_changeSortCommand = new Command(() => { IsPickingSort = true; RaisePropertyChanged(nameof(IsPickingSort)); }));

        public ICommand SortCommand => _sortCommand ?? (_sortCommand = new Command(SortList));

        /// <summary>
        /// Receives the tapped cell as its parameter; DeleteItem ignores a null cell.
        /// </summary>
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new Command<FormCellViewModel>(async (x) => await DeleteItem(x)));

        public ICommand RefreshFormListCommand => _freshFormListCommand ?? (_freshFormListCommand = new Command(async () => await RefreshFormList()));

        #endregion

        #endregion


        #region Constructors and Navigation

        /// <summary>
        /// The base class receives isMasterDetailAllowed: true, which NavigateToDetailAsync depends
        /// on for its master-detail path.
        /// </summary>
        public FormListViewModel(INavigationService navigationService,
            IFormNavigationService formNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IHostedModuleService hostedModuleService) :
        base(navigationService,
            formNavigationService,
            eventAggregator,
            navigationMenuViewModel,
            logger,
            isMasterDetailAllowed: true)
        {
            IsRightButtonEnabled = true;
            IsRightButtonVisible = true;
            RightButtonImageSource = SVGResourcePaths.Add;
            // The lambda reads ProjectIdentifier when tapped, not now, so it uses the identifier
            // set later in Initialize.
            RightButtonCommand = new Command(async () => await NavigateToFormCreatePage());

            // Initialize the quick navigation footer.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Forms);
        }

        /// <summary>
        /// Order matters: the base runs first, then the project identifier is read. The saved sort
        /// is restored before the first load so that load already uses it, and the background pulls
        /// start before the local list is read.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The fetch indicator starts on only when the connection service reports the device
            // online.
            IsFetchingData = ConnectionService.IsOnline();

            var isPendingSend = await SyncManager.CheckAnyPendingSendAndOnline();
            IsSendingData = isPendingSend;

            // Must come before the sort lookups, background pulls and list load below, all of
            // which are keyed on this identifier.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            // SortList saves the sort as an int, so it is cast back to SortOption here.
            CurrentSort = (SortOption)await FilterService.GetSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.ProjectForm);
            IsDescendingSort = await FilterService.IsDecendingSort(ProjectIdentifier.ProjectId, WorkItemEntityType.ProjectForm);

            ProjectService.StartBackgroundFetch(ProjectIdentifier, false);
            SyncManager.StartBackgroundPull<Form>(false, ProjectIdentifier);
            SyncManager.StartBackgroundPull<FormTemplate>(false, ProjectIdentifier);
            SyncManager.StartBackgroundPull<FormElementLookupListItem>(false, ProjectIdentifier);

            // checkEvenIfPageNotFocused: true requests the first load whether or not the page has
            // focus yet.
            await UpdateListAsync("Forms OnNavigatingTo", checkEvenIfPageNotFocused: true);
        }

        /// <summary>
        /// Initialize already loads a newly opened list, so a new navigation returns at once.
        /// Returning to the page reloads only when the parameters carry a FilterChanged or
        /// ListChanged key.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
            {
                return;
            }

            if (parameters.ContainsKey("FilterChanged") || parameters.ContainsKey("ListChanged"))
            {
                await UpdateListAsync("OnNavigatedTo, ListChanged", checkEvenIfPageNotFocused: true);
            }
        }

        #endregion


        #region Event Handling/Delegates

        /// <summary>
        /// Turns on the pull-to-refresh indicator on the main thread. If a Form sync is already
        /// running, it turns the indicator off and starts nothing more. Otherwise it starts a Form
        /// pull with both flags true and reloads the list; SetFinishedState clears the indicator
        /// later.
        /// </summary>
        private async Task RefreshFormList()
        {
            Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = true);
            if (SyncManager.IsSyncingItem<Form>())
            {
                Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = false);
                return;
            }
            SyncManager.StartBackgroundPull<Form>(true, ProjectIdentifier, true);
            await UpdateListAsync("Pull to refresh", checkEvenIfPageNotFocused: true);
        }

        /// <summary>
        /// Runs the base finish handling, then clears the pull-to-refresh indicator on the main
        /// thread.
        /// </summary>
        protected override void SetFinishedState()
        {
            base.SetFinishedState();
            Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = false);
        }

        /// <summary>
        /// Repeats the constructor's add-button setup so the bar can be reset to this list's state.
        /// </summary>
        public void SetupTeamNavigationBar()
        {
            IsRightButtonEnabled = true;
            IsRightButtonVisible = true;
            RightButtonImageSource = SVGResourcePaths.Add;
            RightButtonCommand = new Command(async () => await NavigateToFormCreatePage());
        }

        /// <summary>
        /// Clears every cell's selection, then marks the given one; a null item leaves nothing
        /// selected.
        /// </summary>
        protected override void HighlightSelectedItem(FormCellViewModel item)
        {
            foreach (var viewModel in ItemList)
            {
                viewModel.IsSelected = false;
            }
            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        public async Task NavigateToFormCreatePage()
        {
            await TeamNavigationService.PushFormCreatePage(ProjectIdentifier);
        }

        /// <summary>
        /// A successful sync reloads for any sync key, while send and detail-update events reload
        /// only when RefreshIfCurrentProjectList finds a form of this project.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<SyncSuccessfulEvent<SyncKey>, SyncKey>(async (s) => await UpdateListAsync("SyncSuccessfulEvent"));
            subscriber.Subscribe<StartSendEvent, ProjectItemIdentifier>((s) => RefreshIfCurrentProjectList(s, async () => await UpdateListAsync(nameof(StartSendEvent))));
            subscriber.Subscribe<DetailUpdatedEvent, ProjectItemIdentifier>(s => RefreshIfCurrentProjectList(s, async () => await UpdateListAsync(nameof(DetailUpdatedEvent))));
        }

        /// <summary>
        /// Runs the action only for form items of the current project; for example, a
        /// DetailUpdatedEvent for a form in another project is ignored.
        /// </summary>
        protected void RefreshIfCurrentProjectList(ProjectItemIdentifier identifier, Action action)
        {
            if (identifier.ItemEntityType == WorkItemEntityType.ProjectForm && identifier.ProjectIdentifier.Equals(ProjectIdentifier))
                action();
        }

        protected override FormCellViewModel CreateItemViewModel(Form item)
        {
            return new FormCellViewModel
            {
                Form = item
            };
        }

        /// <summary>
        /// Reloads the saved filter and rebuilds its display strings before each query, so they
        /// match this load. It also records the last Form sync date, then returns all forms of the
        /// project; the search text is applied separately in FilterResults.
        /// </summary>
        protected override async Task<List<Form>> GetCurrentItems(CancellationToken ct)
        {
            CurrentFilter = await FilterService.GetFilterForList<FormListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.ProjectForm).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;
            await SetFilterDisplayStrings();

            LastSyncDate = await SyncManager.GetLastSyncDate<Form>(ProjectIdentifier);

            return await FormService.GetFormsForProject(ProjectIdentifier.ProjectId, Cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// A cell matches an entity when its Form equals that entity under Form.Equals.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(FormCellViewModel vmItem, Form entity)
        {
            return vmItem.Form.Equals(entity);
        }                

        /// <summary>
        /// Goes on when there is a form or the platform uses a master-detail page. Without a form,
        /// ProjectItemIdentifier.Empty is passed on. The carousel push receives the current search
        /// text as Filter. The form is returned, and it is null when none was given.
        /// </summary>
        protected override async Task<Form> NavigateToDetailAsync(FormCellViewModel itemDetail)
        {
            var form = itemDetail?.Form;
            if (form != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                var formIdentifier = form == null ? ProjectItemIdentifier.Empty : new ProjectItemIdentifier(form);
                _formIdentifier = formIdentifier;

                if (NavigateToDetailCommand != null)
                {
                    NavigateToDetailCommand.Execute(formIdentifier);
                }
                else
                {
                    await TeamNavigationService.PushFormCarouselPage(formIdentifier, Filter, form.IsDraft, form.TemplateId);
                }
            }

            return form;
        }

        /// <summary>
        /// Keeps non-null forms whose description, ContextId text or template name contains Filter,
        /// ignoring case; for example, Filter "12" keeps a form with ContextId 312. A null input
        /// gives null.
        /// </summary>
        protected override List<Form> FilterResults(List<Form> results)
        {
            return results?.Where(x => x != null && (
                (x.Description != null && x.Description.Contains_CaseInsensitive(Filter)) ||
                x.ContextId.ToString().Contains_CaseInsensitive(Filter) ||
                (x.TemplateName != null && x.TemplateName.Contains_CaseInsensitive(Filter))
            )).ToList();
        }

        /// <summary>
        /// Populates the text strings for display based on the current filter.
        /// </summary>
        protected async Task SetFilterDisplayStrings()
        {
            // Initialize lists.
            CurrentCategoryFilterDisplays = new List<string>();
            // Each run starts from new empty lists, so entries from an earlier filter never carry
            // over.
            CurrentTemplateFilterDisplays = new List<string>();
            CurrentStateFilterDisplays = new List<string>();

            // Determine if the filter has any state applied.
            if (CurrentFilter?.State != null && CurrentFilter.State != FormState.None)
            {
                // Shows the enum member's name as text; FormState.None counts as no state filter.
                CurrentStateFilterDisplays.Add(CurrentFilter.State.ToString());
            }

            // Now determine if the filter has any templates applied.
            if (CurrentFilter?.Templates != null && CurrentFilter.Templates.Any())
            {
                // Template names are looked up among the project's local templates by ClientId.
                var templates = await FormService.GetFormTemplatesForProject(ProjectIdentifier.ProjectId, true, Cts.Token).ConfigureAwait(false);
                // Filter IDs with no matching local template are dropped, so the list can be
                // shorter than the filter: IDs A and B with only A stored locally give one name.
                CurrentTemplateFilterDisplays = CurrentFilter.Templates
                    .Where(t => templates.Any(local => local.ClientId == t))
                    .Select(t => templates.FirstOrDefault(local => local.ClientId == t)?.Name)
                    .ToList();
            }

            // Now determine if the filter has any categories applied.
            if (CurrentFilter?.Categories != null && CurrentFilter.Categories.Any())
            {
                // Categories are fetched without a project identifier and matched by ClientId in
                // the same way as templates.
                var categories = await FormService.GetCategories(true, Cts.Token).ConfigureAwait(false);
                // As with templates, category IDs that have no local match are left out of the
                // display list.
                CurrentCategoryFilterDisplays = CurrentFilter.Categories
                    .Where(c => categories.Any(local => local.ClientId == c))
                    .Select(c => categories.FirstOrDefault(local => local.ClientId == c)?.Name)
                    .ToList();
            }
        }

        /// <summary>
        /// Async void because a parameterless Command calls it; a return carrying a FilterChanged
        /// key reloads the list in OnNavigatedTo.
        /// </summary>
        private async void GoToFilterPage()
        {
            await TeamNavigationService.PushFormFilters(ProjectIdentifier);
        }

        /// <summary>
        /// With SortOption.None nothing is saved or reloaded. Otherwise the sort and its direction
        /// are saved for this project's form list, which Initialize reads back later, and the list
        /// is reloaded.
        /// </summary>
        private async void SortList()
        {
            // If sorting is not allowed for this list, return here.
            if (CurrentSort == SortOption.None)
                return;

            // Save the sort option and re-populate the list.
            await FilterService.SaveSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.ProjectForm, (int)CurrentSort, IsDescendingSort);
            await UpdateListAsync("Sort");
        }

        /// <summary>
        /// Logs the "deleting" telemetry before asking for confirmation, so a cancel leaves only
        /// that entry and an untouched form. On confirm it deletes the form, logs "deleted" and
        /// removes the item from the list.
        /// </summary>
        private async Task DeleteItem(FormCellViewModel formCellVM)
        {
            if (formCellVM == null)
                return;

            formCellVM.Form.AddTelemetryEvent(nameof(FieldEventName.ItemList), nameof(FieldEventName.ItemList.DeletingForm));

            // The dialog has an empty title; true means the user chose the Delete button.
            var shouldDelete = 
                await PageDialogService.DisplayAlertAsync(string.Empty, string.Format(FieldLocalization.DeleteConfirmation_Format, FormLocalization.Form), FieldLocalization.Delete, FieldLocalization.Cancel);

            if (shouldDelete)
            {
                await FormService.DeleteForm(formCellVM.Form).ConfigureAwait(false);
                formCellVM.Form.AddTelemetryEvent(nameof(FieldEventName.ItemList), nameof(FieldEventName.ItemList.DeletedForm));
                OnItemRemoved(formCellVM.Form);
            }
        }

        /// <summary>
        /// A null cell counts as not selected.
        /// </summary>
        protected override bool IsItemSelected(FormCellViewModel viewModel)
        {
            return viewModel?.IsSelected ?? false;
        }

        /// <summary>
        /// Acts only on form items. It reads the form from the database by client id and ignores it
        /// if it is not found there. A form not yet in the list is added, with the loading state
        /// first switched to content when the list was empty. A form already in the list has its
        /// cell replaced in place by a new selected cell, which then becomes the current item.
        /// </summary>
        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            base.OnPostStateChanged(postStateChanged);

            // If a Form was made, let's update the list with it then
            if (postStateChanged.ProjectItemIdentifier.ItemEntityType == WorkItemEntityType.ProjectForm)
            {
                //Get the item from the DB first, that way if its filtered out we can ignore it later
                var item = await FormService.GetFormByClientId(postStateChanged.ProjectItemIdentifier.ItemClientId, Cts.Token);
                if (item != null)
                {
                    var itemCell = GetCellFromList(postStateChanged.ProjectItemIdentifier);
                    if (itemCell == null)
                    {
                        if (!ItemList.Any())
                        {
                            await LoadingState.DiskFinishedWithContent();
                        }
                        OnNewItemAdded(item, postStateChanged.ShouldAutoNavigateTo);
                    }
                    else
                    {
                        FormCellViewModel newCell = CreateItemViewModel(item);                        
                        var createIndex = ItemList.IndexOf(itemCell);
                        newCell.IsSelected = true;
                        UpdateProjectItem(createIndex, newCell);
                        await SetCurrentItem(item, false);
                    }
                }
            }
        }

        #endregion


        #region Utility

        /// <summary>
        /// Matches on the form's ClientId and returns the first match, or null when none is in the
        /// list.
        /// </summary>
        public FormCellViewModel GetCellFromList(ProjectItemIdentifier projectItemIdentifier)
        {
            return ItemList.FirstOrDefault(entity => entity.Form.ClientId == projectItemIdentifier.ItemClientId);
        }

        #endregion
    }
}
