/*
 * Lets the user edit the saved issue-list filter for one project, then save it, clear it or
 * discard the edits. Initialize loads the stored filter through the filter service as a baseline
 * and copies it into the selected states, impact, document types, organizations and due-date
 * fields. Selection pages pushed through the issue navigation service return their picks through
 * OnNavigatedTo. The clear commands and returned selections then run UpdateCanApply, which
 * compares the fields with the baseline to set CanApply. ApplyFilters stores a new filter, or
 * clears the stored one when nothing is selected, and pops the page; GoBack asks before dropping
 * unsaved edits.
 */
namespace Field.Mobile.IssueModule.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Field.DTOs.Enums;
    using Field.Mobile.Common.Sync;
    using Field.Mobile.Common.ViewModels;
    using Field.Mobile.IssueModule.Services.Interfaces;
    using Field.Models;
    using Field.Models.Enums;
    using Field.Strings;

    using Prism.Events;
    using Prism.Navigation;

    using Xamarin.Forms;
    using Field.Mobile.Common.Services.Interfaces;
    using Field.Mobile.Common.Services.Navigation;
    using Unity;

    /// <summary>
    /// The view model for issue filtering.
    /// </summary>
    public class IssueFiltersViewModel : BaseNavigationAwareViewModel<IIssueNavigationService>
    {
        /// <summary>
        /// Both due dates start at today's date with no time part, so the pickers show today until
        /// a saved date filter or a user choice replaces them.
        /// </summary>
        private DateTime _dateDueFrom = DateTime.Now.Date;
        private DateTime _dateDueTo = DateTime.Now.Date;

        /// <summary>
        /// Assigned through FilterService; Initialize reads the stored filter with it and
        /// ApplyFilters saves or clears through it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IListFilterService filterService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IProjectService projectService;

        /// <summary>
        /// Identifies the project whose filter is edited. Initialize reads it from the navigation
        /// parameters, and its ProjectId keys every service call and selection page below.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;
        /// <summary>
        /// Baseline: the filter as stored when the page opened, or an empty one. It stays null
        /// until Initialize has loaded it, and UpdateCanApply does nothing while it is null. Only
        /// Initialize assigns it, so CanApply always measures edits against the opening state.
        /// </summary>
        private IssueListFilter _currentFilter;

        /// <summary>
        /// Null means no impact filter; a stored ImpactType.None is turned into null on load and
        /// when comparing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImpactType? impact = null;

        /// <summary>
        /// The selection lists start empty rather than null, so UpdateCanApply and ApplyFilters can
        /// take Count and Any on them directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<IssueState> selectedStates = new List<IssueState>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<DocumentType> selectedDocumentTypes = new List<DocumentType>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Organization> selectedOrganizations = new List<Organization>();

        /// <summary>
        /// True only while the edited fields differ from the baseline. It decides whether
        /// ApplyFilters writes anything and whether GoBack asks for confirmation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool canApply;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string selectedImpactDisplay;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateFilterType dateFilterType;

        private ICommand _closeCommand;
        private ICommand _actionCommand;
        private ICommand _openStateSelectionCommand;
        private ICommand _clearStateSelectionsCommand;
        private ICommand _openTypeSelectionCommand;
        private ICommand _clearTypeSelectionsCommand;
        private ICommand _openOrgSelectionCommand;
        private ICommand _clearOrgSelectionsCommand;
        private ICommand _removeDateDueByFilterCommand;
        private ICommand _selectDateTypeCommand;
        private ICommand _clearImpactSelectionCommand;

        /// <summary>
        /// Gets or sets the service referenced by this view model.
        /// </summary>
        [Unity.Dependency]
        public IListFilterService FilterService
        {
            // Not a constructor parameter: Unity fills this through the [Dependency] attribute
            // while resolving the view model, after the constructor has run.
            get => filterService;
            set
            {
                if (Equals(filterService, value))
                {
                    return;
                }

                filterService = value;
                RaisePropertyChanged(nameof(FilterService));
            }
        }

        /// <summary>
        /// Gets or sets the service referenced by this view model.
        /// </summary>
        [Unity.Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if (Equals(projectService, value))
                {
                    return;
                }

                projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the filters can be applied.
        /// </summary>
        public bool CanApply
        {
            get => this.canApply;
            set
            {
                if (this.canApply == value)
                {
                    return;
                }

                this.canApply = value;
                this.RaisePropertyChanged(nameof(CanApply));
            }
        }

        /// <summary>
        /// The impact selected for the filter.
        /// </summary>
        public ImpactType? SelectedImpact
        {
            get => impact;
            set
            {
                // The nullable comparison treats null as equal to null, so clearing an already
                // cleared impact raises nothing. This setter does not run UpdateCanApply itself;
                // ClearImpactSelection calls it afterwards.
                if (SelectedImpact == value)
                {
                    return;
                }

                impact = value;
                // Each filter setter re-announces the clear and remove command properties along
                // with its own value, so any binding on those commands reads them again after
                // every change.
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedImpact));
            }
        }

        /// <summary>
        /// Display string for the selected impact.
        /// </summary>
        public string SelectedImpactDisplay
        {
            get => selectedImpactDisplay;
            set
            {
                if (string.Equals(selectedImpactDisplay, value, StringComparison.Ordinal))
                {
                    return;
                }

                selectedImpactDisplay = value;
                RaisePropertyChanged(nameof(SelectedImpactDisplay));
            }
        }

        /// <summary>
        /// IssueState that are selectable on the list.
        /// </summary>
        public List<IssueState> SelectedStates
        {
            get => selectedStates;
            set
            {
                // List<T> does not override Equals, so this is a reference check: assigning a new
                // list with identical contents still counts as a change and raises every
                // notification.
                if (Equals(SelectedStates, value))
                {
                    return;
                }

                selectedStates = value;
                // SelectedStateDisplays is computed from SelectedStates and has no setter, so it
                // must be announced here for the bound text to refresh.
                RaisePropertyChanged(nameof(SelectedStateDisplays));
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedStates));
            }
        }

        /// <summary>
        /// Display strings for the SelectedState list.
        /// </summary>
        public List<string> SelectedStateDisplays => SelectedStates?.Select(x => x.ToString()).ToList();

        /// <summary>
        /// Gets the selected DocumentType options.
        /// </summary>
        public List<DocumentType> SelectedDocumentTypes
        {
            get => selectedDocumentTypes;
            set
            {
                if (Equals(SelectedDocumentTypes, value))
                {
                    return;
                }

                selectedDocumentTypes = value;
                // SelectedTypeDisplays is derived from this list, so it is announced here as well.
                RaisePropertyChanged(nameof(SelectedTypeDisplays));
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedDocumentTypes));
            }
        }

        /// <summary>
        /// Display strings for the SelectedType list.
        /// </summary>
        public List<string> SelectedTypeDisplays => SelectedDocumentTypes?.Select(x => x.DocumentTypeCode).ToList();

        /// <summary>
        /// Gets the selected Organization options.
        /// </summary>
        public List<Organization> SelectedOrganizations
        {
            get => selectedOrganizations;
            set
            {
                if (Equals(SelectedOrganizations, value))
                {
                    return;
                }

                selectedOrganizations = value;
                // SelectedOrgDisplays is derived from this list, so it is announced here as well.
                RaisePropertyChanged(nameof(SelectedOrgDisplays));
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedOrganizations));
            }
        }

        /// <summary>
        /// Display strings for the SelectedOrganizations list.
        /// </summary>
        public List<string> SelectedOrgDisplays => SelectedOrganizations?.Select(x => x.OrganizationName).ToList();

        /// <summary>
        /// Gets or sets the select date type
        /// </summary>
        public DateFilterType SelectedDateFilterType
        {
            get => dateFilterType;
            set
            {
                if (dateFilterType == value)
                {
                    return;
                }

                dateFilterType = value;
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedDateFilterType));
            }
        }

        public DateTime DateDueFrom
        {
            get => _dateDueFrom;
            set
            {
                // DateTime equality compares ticks, so a value with the same day but a different
                // time of day still counts as a change.
                if (Equals(_dateDueFrom, value))
                {
                    return;
                }
                _dateDueFrom = value;

                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                base.RaisePropertyChanged(nameof(DateDueFrom));

                // Runs after the notifications so CanApply reflects the new date. Before
                // Initialize has stored the baseline, this call returns at once.
                UpdateCanApply();
            }
        }

        public DateTime DateDueTo
        {
            get => _dateDueTo;
            set
            {
                if (Equals(_dateDueTo, value))
                {
                    return;
                }
                _dateDueTo = value;
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrgSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                base.RaisePropertyChanged(nameof(DateDueTo));

                UpdateCanApply();
            }
        }

        /// <summary>
        /// Gets the command to close the ViewModel.
        /// </summary>
        public ICommand CloseCommand =>
            _closeCommand
            ?? (_closeCommand = new Command(this.GoBack));
        
        /// <summary>
        /// Gets the command to make the ViewModel's action.
        /// </summary>
        public ICommand ActionCommand => 
            _actionCommand
            ?? (_actionCommand = new Command(async () => await this.ApplyFilters()));

        /// <summary>
        /// Gets the command to change selected IssueStates for the list.
        /// </summary>
        public ICommand OpenStateSelectionCommand =>
            _openStateSelectionCommand
            ?? (_openStateSelectionCommand = new Command(async () => await this.GoToStateSelection()));

        /// <summary>
        /// Empties the selected states. Like every command here, it is created on first read and
        /// cached in its field, so each binding gets the same instance.
        /// </summary>
        public ICommand ClearStateSelectionsCommand =>
            _clearStateSelectionsCommand
            ?? (_clearStateSelectionsCommand = new Command(this.ClearStateSelections));

        /// <summary>
        /// Gets the command to change selected IssueTypes for the list.
        /// </summary>
        public ICommand OpenTypeSelectionCommand =>
            _openTypeSelectionCommand
            ?? (_openTypeSelectionCommand = new Command(async () => await this.GoToTypeSelection()));

        public ICommand ClearTypeSelectionsCommand =>
            _clearTypeSelectionsCommand
            ?? (_clearTypeSelectionsCommand = new Command(this.ClearTypeSelections));

        /// <summary>
        /// Gets the command to change selected Organizations for the list.
        /// </summary>
        public ICommand OpenOrgSelectionCommand =>
            _openOrgSelectionCommand
            ?? (_openOrgSelectionCommand = new Command(async () => await this.GoToOrgSelection()));

        public ICommand ClearOrgSelectionsCommand =>
            _clearOrgSelectionsCommand
            ?? (_clearOrgSelectionsCommand = new Command(this.ClearOrgSelections));

        /// <summary>
        /// Gets the command to remove Date Due filters.
        /// </summary>
        public ICommand RemoveDateDueByFilterCommand =>
            _removeDateDueByFilterCommand
            ?? (_removeDateDueByFilterCommand = new Command(this.OnRemoveDateDueByFilter));

        /// <summary>
        /// Gets the command to select the date type filter.
        /// </summary>
        public ICommand SelectDateTypeCommand =>
            _selectDateTypeCommand
            ?? (_selectDateTypeCommand = new Command(async () => await this.GoToDateTypeSelection()));
        
        /// <summary>
        /// Gets the command to clear the impact
        /// </summary>
        public ICommand ClearImpactSelectionCommand => 
            _clearImpactSelectionCommand
            ?? (_clearImpactSelectionCommand = new Command(this.ClearImpactSelection));

        /// <summary>
        /// Initializes a new instance of the <see cref="IssueFiltersViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">Prism navigation service.</param>
        /// <param name="teamNavigationService">Team's navigation service.</param>
        /// <param name="eventAggregator"><see cref="IEventAggregator"/> to be used for subscriptions.</param>
        /// <param name="navigationMenuViewModel">Shared menu view model.</param>
        /// <param name="logger">Logger instance.</param>
        public IssueFiltersViewModel(INavigationService navigationService,
                                     IIssueNavigationService teamNavigationService,
                                     IEventAggregator eventAggregator,
                                     INavigationMenuViewModel navigationMenuViewModel,
                                     ILogger logger)
            : base(
                navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger
                )
        {
        }

#region BaseNavigationAwareViewModel

        /// <summary>
        /// Fired when this VM is being initialized through Prism navigation. 
        /// </summary>
        /// <param name="parameters">Navigation parameters.</param>
        public override async void Initialize(INavigationParameters parameters)
        {
            // The base call comes first so the shared navigation state is set up before this page
            // loads its own data.
            base.Initialize(parameters);

            // The project identifier has to be read first, because the filter lookup and the type
            // and organization lookups are all keyed by its ProjectId.
            this._projectIdentifier = parameters.GetProjectIdentifierFromParams();
            // Loads the filter stored for this project's issue list; a null result means none is
            // saved, and an empty IssueListFilter becomes the baseline.
            var savedFilter = await this.FilterService.GetFilterForList<IssueListFilter>(this._projectIdentifier.ProjectId, WorkItemEntityType.Issue);
            this._currentFilter = savedFilter ?? new IssueListFilter();

            if (_currentFilter.States != null)
            {
                // The saved states are copied into a new list, so later selection changes never
                // alter the baseline that UpdateCanApply compares against.
                SelectedStates = new List<IssueState>(_currentFilter.States);
            }

            // A saved None means no impact, which leaves SelectedImpact null.
            if (_currentFilter.Impact != ImpactType.None)
            {
                SelectedImpact = _currentFilter.Impact;
                SelectedImpactDisplay = SelectedImpact.ToString();
            }

            // The filter stores only document type ids, so the project's issue document types are
            // fetched to rebuild the objects the page displays. Ids missing from that list are
            // dropped, and a null list yields an empty selection. Example: saved ids 3 and 9 with
            // project types 3 and 5 give a selection holding only type 3.
            if (_currentFilter.Types != null && _currentFilter.Types.Any())
            {
                var filterTypes = _currentFilter.Types;
                List<DocumentType> documentTypes = await this.ProjectService.GetProjectDocumentTypes(_projectIdentifier.ProjectId, "ISSUE");
                SelectedDocumentTypes = documentTypes?.Where(x => filterTypes.Contains(x.Id)).ToList() ?? new List<DocumentType>();
            }

            // Organizations go through the same id-to-object mapping, with the same handling of
            // missing ids and a null list.
            if (_currentFilter.Organizations != null && _currentFilter.Organizations.Any())
            {
                var filterOrganizations = _currentFilter.Organizations;
                List<Organization> documentTypes = await this.ProjectService.GetProjectOrganizations(_projectIdentifier.ProjectId);
                SelectedOrganizations = documentTypes?.Where(x => filterOrganizations.Contains(x.Id)).ToList() ?? new List<Organization>();
            }

            // A due date is restored only when its saved type is not None. DateDueTo is restored
            // only when a ToDate was saved; otherwise it keeps today's date.
            if (_currentFilter.DueDate != null && _currentFilter.DueDate.FilterType != DateFilterType.None)
            {
                this.SelectedDateFilterType = _currentFilter.DueDate.FilterType;
                this.DateDueFrom = _currentFilter.DueDate.FromDate.DateTime;
                if (_currentFilter.DueDate.ToDate.HasValue)
                {
                    this.DateDueTo = _currentFilter.DueDate.ToDate.Value.DateTime;
                }
            }

            // The date setters above run UpdateCanApply once the baseline exists. Mid-load that
            // can report a change, for example while DateDueTo still holds today for a saved
            // range. Resetting here makes the freshly loaded state count as unchanged.
            this.CanApply = false;
        }

        /// <inheritdoc />
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Returns early when IsNewNavigation reports true. The keys below carry results from
            // the selection pages this view model pushes.
            if (this.IsNewNavigation(parameters))
            {
                return;
            }

            // Each returned selection is copied into a fresh list and followed by UpdateCanApply,
            // since only that method sets CanApply from edits. The key names must match what the
            // selection pages send back.
            if (parameters.TryGetParameter("SelectedStates", out List<IssueState> states))
            {
                this.SelectedStates = new List<IssueState>(states);
                UpdateCanApply();
            }

            if (parameters.TryGetParameter("SelectedDateType", out DateFilterType dateType))
            {
                this.SelectedDateFilterType = dateType;
                UpdateCanApply();
            }

            // Organizations arrive as a List<object>. Each element is cast, which throws if an
            // element is not an Organization, and null entries are dropped, so [orgA, null]
            // becomes [orgA].
            if (parameters.TryGetParameter("SelectedOrganization", out List<object> organizations))
            {
                this.SelectedOrganizations = new List<Organization>(organizations.Select(x => (Organization)x)
                    .Where(x => x != null));
                UpdateCanApply();
            }

            if (parameters.TryGetParameter("SelectedDocumentType", out List<object> documentTypes))
            {
                // Document types are cast and filtered the same way as organizations.
                this.SelectedDocumentTypes = new List<DocumentType>(documentTypes.Select(x => (DocumentType)x)
                    .Where(x => x != null));
                UpdateCanApply();
            }
        }
#endregion


#region Navigation

        private async Task GoToStateSelection()
        {
            // Passes the current states so the selection page can show them; the result comes back
            // under SelectedStates in OnNavigatedTo.
            await this.TeamNavigationService.PushIssueStateSelection(this.SelectedStates);
        }

        private async Task GoToTypeSelection()
        {
            // Opens the shared selection list for document types with the current picks, using the
            // same "ISSUE" scope that Initialize uses to look types up. The picks come back under
            // SelectedDocumentType.
            await this.TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.DocumentType, this.SelectedDocumentTypes, null, true, "ISSUE");
        }

        private async Task GoToOrgSelection()
        {
            // Organizations use the same selection list in multi-select mode; the picks come back
            // under SelectedOrganization.
            await this.TeamNavigationService.PushSelectionListModal(_projectIdentifier,SelectionListType.Organization, this.SelectedOrganizations, isMultiSelect: true);
        }

        private async Task GoToDateTypeSelection()
        {
            // Passes the current type so the chooser can mark it; the choice comes back under
            // SelectedDateType.
            await this.TeamNavigationService.PushDateTypeSelection(IssueLocalization.DateDueBy, this.SelectedDateFilterType);
        }
#endregion
        
        
        /// <summary>
        /// Assigning a new empty list, rather than calling Clear, gives the setter a different
        /// reference, so it raises its notifications.
        /// </summary>
        private void ClearStateSelections()
        {
            SelectedStates = new List<IssueState>();
            UpdateCanApply();
        }
        
        /// <summary>
        /// Setting null raises the notifications. The explicit UpdateCanApply is needed because the
        /// impact setter does not call it.
        /// </summary>
        private void ClearImpactSelection()
        {
            SelectedImpact = null;
            UpdateCanApply();
        }

        private void ClearTypeSelections()
        {
            SelectedDocumentTypes = new List<DocumentType>();
            UpdateCanApply();
        }

        private void ClearOrgSelections()
        {
            SelectedOrganizations = new List<Organization>();
            UpdateCanApply();
        }

        /// <summary>
        /// Setting the type to None is what removes the date filter. UpdateCanApply and
        /// ApplyFilters ignore both dates when the type is None, so resetting them to the current
        /// time only refreshes the pickers.
        /// </summary>
        private void OnRemoveDateDueByFilter()
        {
            this.SelectedDateFilterType = DateFilterType.None;
            this.DateDueFrom = DateTime.Now;
            this.DateDueTo = DateTime.Now;
            UpdateCanApply();
        }

        /// <summary>
        /// Recomputes CanApply by comparing every edited field with the baseline; any single
        /// difference sets it, and matching everything clears it.
        /// </summary>
        private void UpdateCanApply()
        {
            if (_currentFilter == null)
            {
                return;
            }

            var apply = false;

            // Do they match the already active filters?
            var originalStates = _currentFilter.States ?? new List<IssueState>();
            // Comparing counts and then containment ignores order. Example: saved [Open, Closed]
            // and selected [Closed, Open] match, while selected [Open] differs by count and sets
            // apply.
            if (originalStates.Count != this.SelectedStates.Count
                || !this.SelectedStates.All(x => originalStates.Contains(x)))
            {
                apply = true;
            }

            // Any difference from the saved impact is a change. A saved None means no impact.
            if ((_currentFilter.Impact != ImpactType.None ? _currentFilter.Impact : (ImpactType?)null)
                != SelectedImpact)
            {
                apply = true;
            }

            // Types are compared by id, because the baseline stores ids as long values while the
            // selection holds DocumentType objects.
            var originalTypes = _currentFilter.Types ?? new List<long>();
            if (originalTypes.Count != this.SelectedDocumentTypes.Count
                || !SelectedDocumentTypes.All(x => originalTypes.Contains(x.Id)))
            {
                apply = true;
            }

            // Organizations are compared the same way, against the stored int ids.
            var originalOrganizations = _currentFilter.Organizations ?? new List<int>();
            if (originalOrganizations.Count != this.SelectedOrganizations.Count
                || !this.SelectedOrganizations.All(x => originalOrganizations.Contains(x.Id)))
            {
                apply = true;
            }

            // Check if there is a date filter - dates shouldn't matter when no filtering
            var previousFilterType = _currentFilter.DueDate?.FilterType ?? DateFilterType.None;
            // A type change always counts. FromDate is compared only when the saved type is not
            // None, and ToDate only for Range. Both are compared by calendar day, so a different
            // time of day is not a change. Example: moving the end day of a saved range by one day
            // sets apply.
            if (previousFilterType != this.SelectedDateFilterType
                || (previousFilterType != DateFilterType.None
                    && _currentFilter.DueDate?.FromDate.Date != this.DateDueFrom.Date) 
                || (previousFilterType == DateFilterType.Range
                    && _currentFilter.DueDate?.ToDate?.Date != this.DateDueTo.Date))
            {
                apply = true;
            }

            CanApply = apply;
        }

        private async Task ApplyFilters()
        {
            // Without a pending change nothing is written, but the page is still popped below.
            if (this.CanApply)
            {
                // Are we supposed to remove the filters?
                if (!this.SelectedStates.Any()
                    && this.SelectedDateFilterType == DateFilterType.None
                    && !this.SelectedDocumentTypes.Any()
                    && !this.SelectedOrganizations.Any()
                    && !this.SelectedImpact.HasValue)
                {
                    await this.FilterService.ClearFilterForList(this._projectIdentifier.ProjectId, WorkItemEntityType.Issue);
                }
                else
                {
                    // The states are copied so the saved filter does not share the SelectedStates
                    // list.
                    var states = new List<IssueState>();
                    foreach (var state in this.SelectedStates)
                    {
                        states.Add(state);
                    }

                    // Each Id is converted to long to match the stored id list. A null impact is
                    // written as the enum's default value.
                    var filter = new IssueListFilter
                    {
                        States = states,
                        Types = this.SelectedDocumentTypes?.Select(x => (long)x.Id).ToList() ?? new List<long>(),
                        Organizations = this.SelectedOrganizations?.Select(x => x.Id).ToList() ?? new List<int>(),
                        Impact = this.SelectedImpact.GetValueOrDefault()
                    };

                    // A DueDate is attached only for a real date type, and ToDate only for Range.
                    // This matches how Initialize and UpdateCanApply read them back.
                    if (this.SelectedDateFilterType != DateFilterType.None)
                    {
                        filter.DueDate = new DateFilter
                        {
                            FilterType = this.SelectedDateFilterType,
                            FromDate = DateDueFrom,
                            ToDate = this.SelectedDateFilterType == DateFilterType.Range
                                         ? DateDueTo
                                         : (DateTime?)null
                        };
                    }

                    await this.FilterService.SaveFilterForList(
                        this._projectIdentifier.ProjectId,
                        WorkItemEntityType.Issue,
                        filter);
                }
            }

            // The page is popped in every case, even when nothing was saved, with FilterChanged
            // set to true.
            await TeamNavigationService.Pop(new NavigationParameters { { "FilterChanged", true } }, true);
        }

        protected override async void GoBack()
        {
            // Confirm user wants to leave/discard their changes
            if (CanApply)
            {
                // With pending changes, the user chooses Apply, Discard or Cancel, and the choice
                // is matched against the localized button text. Apply saves through ApplyFilters,
                // which also leaves the page. Discard leaves without saving. Any other result,
                // such as Cancel, keeps the page open.
                var result = await this.PageDialogService.DisplayActionSheetAsync(
                    FieldLocalization.Unsaved_Changes,
                    FieldLocalization.Cancel,
                    null,
                    FieldLocalization.Apply,
                    FieldLocalization.Discard);

                if (result == FieldLocalization.Apply)
                {
                    await this.ApplyFilters();
                }
                else if (result == FieldLocalization.Discard)
                {
                    base.GoBack();
                }
            }
            else
            {
                // Nothing would be lost, so the page is left directly without asking.
                base.GoBack();
            }
        }
    }
}
