/*
 * Edits the RFI list filter for one project and saves it through the filter service. Initialize
 * loads the saved filter into _currentFilter and uses the project service to turn stored ids back
 * into document types and organizations. OnNavigatedTo reads choices back from the selection pages
 * that the Open and Select commands push. Most changes call UpdateCanApply, which compares the
 * current selections with _currentFilter. ApplyFilters then either saves or clears the filter and
 * pops with "FilterChanged". Hold is removed from the states on load and added back next to Open
 * on save, and GoBack asks before dropping unapplied changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Field.Strings;
using Field.Mobile.Common.Converters;

namespace Field.Mobile.RfiModule.ViewModels
{
    /// <summary>
    /// Rfi Filters View Model
    /// </summary>
    public class RfiFiltersViewModel : BaseNavigationAwareViewModel<IRfiNavigationService>
    {
        /// <summary>
        /// Turns each WorkflowState into the text shown by SelectedStateDisplays, keeping the
        /// converter's original casing.
        /// </summary>
        private readonly WorkflowStateToStringConverter _workflowStateConverter = new WorkflowStateToStringConverter { ToUpper = false };
        private IListFilterService _filterService;
        private IProjectService _projectService;

        /// <summary>
        /// Unity sets this by property injection after the constructor runs, so it is only
        /// available from Initialize onward.
        /// </summary>
        [Dependency]
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (Equals(_filterService, value))
                    return;

                _filterService = value;
                RaisePropertyChanged(nameof(FilterService));
            }
        }

        /// <summary>
        /// Like FilterService, this is injected by Unity after construction and is first used in
        /// Initialize.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                    return;

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        /// <summary>
        /// Read from the navigation parameters in Initialize and passed to every service call and
        /// selection page.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;
        /// <summary>
        /// Holds the filter as loaded, with Hold still in its states, and is the baseline
        /// UpdateCanApply compares against. It is only replaced when the page initializes again, so
        /// it must be set before UpdateCanApply runs, since that method dereferences it.
        /// </summary>
        private RfiListFilter _currentFilter;
        private bool _canApply;
        /// <summary>
        /// True when the selections differ from _currentFilter. ApplyFilters writes only when this
        /// is set, and GoBack shows the unsaved-changes prompt only when it is set.
        /// </summary>
        public bool CanApply
        {
            get => _canApply;
            set
            {
                if (_canApply == value)
                    return;
                _canApply = value;
                RaisePropertyChanged(nameof(CanApply));
            }
        }

        private ImpactType? _selectedImpact = null;
        /// <summary>
        /// Null means no impact filter. The stored RfiListFilter uses default(ImpactType) for the
        /// same meaning, and Initialize and ApplyFilters convert between the two forms.
        /// </summary>
        public ImpactType? SelectedImpact
        {
            get => _selectedImpact;
            set
            {
                if (_selectedImpact == value)
                    return;

                _selectedImpact = value;
                // Raising PropertyChanged for the cached Clear and Remove commands makes bound
                // controls re-read those properties; the same command instances are returned.
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedImpact));
                UpdateCanApply();
            }
        }

        private string _selectedImpactDisplay;
        /// <summary>
        /// Filled only in Initialize, from the enum name of the saved impact.
        /// </summary>
        public string SelectedImpactDisplay
        {
            get { return _selectedImpactDisplay; }
            set
            {
                if (string.Equals(_selectedImpactDisplay, value, StringComparison.Ordinal))
                    return;
                _selectedImpactDisplay = value;
                RaisePropertyChanged(nameof(SelectedImpactDisplay));
            }
        }

        private List<WorkflowState> _selectedStates = new List<WorkflowState>();
        /// <summary>
        /// The setter checks for a new list by reference, so changing the current list in place
        /// raises nothing. Callers assign a new list and then call UpdateCanApply themselves,
        /// because this setter does not.
        /// </summary>
        public List<WorkflowState> SelectedStates
        {
            get => _selectedStates;
            set
            {
                if (Equals(_selectedStates, value))
                    return;

                _selectedStates = value;
                RaisePropertyChanged(nameof(SelectedStateDisplays));
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedStates));
            }
        }

        /// <summary>
        /// Converts each state with the current culture and returns null if the backing list is
        /// null.
        /// </summary>
        public List<string> SelectedStateDisplays => _selectedStates?.Select(x => (string)_workflowStateConverter.Convert(x, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)).ToList();

        private List<DocumentType> _selectedDocumentTypes = new List<DocumentType>();
        /// <summary>
        /// The setter compares by reference only and does not recompute CanApply, so callers assign
        /// a fresh list and then call UpdateCanApply.
        /// </summary>
        public List<DocumentType> SelectedDocumentTypes
        {
            get => _selectedDocumentTypes;
            set
            {
                if (Equals(_selectedDocumentTypes, value))
                    return;

                _selectedDocumentTypes = value;
                RaisePropertyChanged(nameof(SelectedTypeDisplays));
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedDocumentTypes));
            }
        }

        private List<Organization> _selectedOrganizations = new List<Organization>();

        /// <summary>
        /// Same pattern as SelectedDocumentTypes: the setter replaces the list by reference and
        /// leaves the CanApply update to the caller.
        /// </summary>
        public List<Organization> SelectedOrganizations
        {
            get => _selectedOrganizations;
            set
            {
                if (Equals(_selectedOrganizations, value))
                    return;

                _selectedOrganizations = value;
                RaisePropertyChanged(nameof(SelectedOrganizationDisplays));
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedOrganizations));
            }
        }

        /// <summary>
        /// Chips show the document type code; the organization list below shows names.
        /// </summary>
        public List<string> SelectedTypeDisplays => _selectedDocumentTypes?.Select(x => x.DocumentTypeCode).ToList();
        public List<string> SelectedOrganizationDisplays => _selectedOrganizations?.Select(x => x.OrganizationName).ToList();

        private DateFilterType _selectedDateFilterType;
        /// <summary>
        /// None means no due-date filter, and ApplyFilters then leaves DueDate null. The setter
        /// does not recompute CanApply.
        /// </summary>
        public DateFilterType SelectedDateFilterType
        {
            get => _selectedDateFilterType;
            set
            {
                if (_selectedDateFilterType == value)
                    return;

                _selectedDateFilterType = value;
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(SelectedDateFilterType));
            }
        }

        /// <summary>
        /// Starts at today's date with no time part, and the setter recomputes CanApply. When the
        /// date type is None this value is not saved.
        /// </summary>
        private DateTime _dateDueFrom = DateTime.Now.Date;
        public DateTime DateDueFrom
        {
            get => _dateDueFrom;
            set
            {
                if (_dateDueFrom.Equals(value))
                    return;

                _dateDueFrom = value;
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(DateDueFrom));
                UpdateCanApply();
            }
        }

        /// <summary>
        /// Only saved or compared when the date type is Range.
        /// </summary>
        private DateTime _dateDueTo = DateTime.Now.Date;
        public DateTime DateDueTo
        {
            get => _dateDueTo;
            set
            {
                if (_dateDueTo.Equals(value))
                    return;

                _dateDueTo = value;
                RaisePropertyChanged(nameof(ClearStateSelectionsCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
                RaisePropertyChanged(nameof(ClearOrganizationSelectionsCommand));
                RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
                RaisePropertyChanged(nameof(ClearImpactSelectionCommand));
                RaisePropertyChanged(nameof(DateDueTo));
                UpdateCanApply();
            }
        }

        public RfiFiltersViewModel(INavigationService navigationService,
            IRfiNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger) { }

        /// <summary>
        /// Because this is async void, navigation does not wait for it, and the properties fill in
        /// as each await completes. Every setter raises its own notifications, and the final
        /// CanApply = false makes the loaded state count as unchanged whatever the setters'
        /// UpdateCanApply calls worked out along the way.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // If no filter is stored, an empty RfiListFilter takes its place, so the checks below
            // see nulls and defaults instead of a null filter.
            _currentFilter = (await FilterService.GetFilterForList<RfiListFilter>(_projectIdentifier.ProjectId, WorkItemEntityType.Rfi)) ?? new RfiListFilter();

            if (_currentFilter.States != null)
            {
                // Hold is hidden from the picker because ApplyFilters adds it back for each Open.
                // For example, stored [Open, Hold] shows as [Open].
                SelectedStates = new List<WorkflowState>(_currentFilter.States.Where(x => x != WorkflowState.Hold));
            }

            // Only a non-default stored impact counts as a saved impact filter.
            if (_currentFilter.Impact != default(ImpactType))
            {
                SelectedImpact = _currentFilter.Impact;
                SelectedImpactDisplay = SelectedImpact.ToString();
            }

            if (_currentFilter.Types != null && _currentFilter.Types.Any())
            {
                // Loads the project's RFI document types and keeps those whose Id is in the saved
                // Types. Saved ids that the project no longer returns are dropped, and a null
                // result gives an empty list.
                var documentTypes = await ProjectService.GetProjectDocumentTypes(_projectIdentifier.ProjectId, "RFI");
                SelectedDocumentTypes = documentTypes?.Where(x => _currentFilter.Types.Contains((long)x.Id))?.ToList() ?? new List<DocumentType>();
            }

            if (_currentFilter.Organizations != null && _currentFilter.Organizations.Any())
            {
                // Same resolution for organizations: saved ids match Organization.Id, and ids that
                // are not found are dropped.
                var organizations = await ProjectService.GetProjectOrganizations(_projectIdentifier.ProjectId);
                SelectedOrganizations = organizations?.Where(x => _currentFilter.Organizations.Contains(x.Id))?.ToList() ?? new List<Organization>();
            }

            // The due date is restored only when a filter type other than None is stored. The To
            // date is set only when the stored filter has one, which ApplyFilters writes only for
            // Range.
            if (_currentFilter.DueDate != null && _currentFilter.DueDate.FilterType != DateFilterType.None)
            {
                SelectedDateFilterType = _currentFilter.DueDate.FilterType;
                DateDueFrom = _currentFilter.DueDate.FromDate.DateTime;

                if (_currentFilter.DueDate.ToDate.HasValue)
                    DateDueTo = _currentFilter.DueDate.ToDate.Value.DateTime;
            }

            CanApply = false;
        }

        /// <summary>
        /// Runs when a selection page returns to this one. A new navigation is skipped because
        /// Initialize handles the first load. Each key that is present replaces its selection with
        /// a new list and recomputes CanApply.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
                return;

            if (parameters.TryGetParameter("SelectedStates", out List<WorkflowState> selectedStates))
            {
                SelectedStates = new List<WorkflowState>(selectedStates);
                UpdateCanApply();
            }

            if (parameters.TryGetParameter("SelectedDateType", out DateFilterType dateType))
            {
                SelectedDateFilterType = dateType;
                UpdateCanApply();
            }

            // Selection lists come back as List<object>. Each item is cast, so an item of another
            // type throws InvalidCastException, and null items are removed.
            if (parameters.TryGetParameter("SelectedOrganization", out List<object> organizations))
            {
                SelectedOrganizations = new List<Organization>(organizations.Select(x => (Organization)x).Where(x => x != null));
                UpdateCanApply();
            }

            if (parameters.TryGetParameter("SelectedDocumentType", out List<object> selectedTypes))
            {
                SelectedDocumentTypes = new List<DocumentType>(selectedTypes.Select(x => (DocumentType)x).Where(x => x != null));
                UpdateCanApply();
            }
        }

        /// <summary>
        /// Each command is built on first access and then cached in its backing field, so bindings
        /// keep getting the same instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(GoBack));
        private ICommand _closeCommand;

        /// <summary>
        /// Runs ApplyFilters, which saves when changes are pending and pops in either case.
        /// </summary>
        public ICommand ActionCommand => _actionCommand ?? (_actionCommand = new Command(async () => await ApplyFilters()));
        private ICommand _actionCommand;

        public ICommand OpenStateSelectionCommand => _openStateSelectionCommand ?? (_openStateSelectionCommand = new Command(async () => await GoToStateSelection()));
        private ICommand _openStateSelectionCommand;

        public ICommand ClearStateSelectionsCommand => _clearStateSelectionsCommand ?? (_clearStateSelectionsCommand = new Command(ClearStateSelections));
        private ICommand _clearStateSelectionsCommand;

        public ICommand OpenTypeSelectionCommand => _openTypeSelectionCommand ?? (_openTypeSelectionCommand = new Command(async () => await GoToTypeSelection()));
        private ICommand _openTypeSelectionCommand;

        public ICommand ClearTypeSelectionsCommand => _clearTypeSelectionsCommand ?? (_clearTypeSelectionsCommand = new Command(ClearTypeSelections));
        private ICommand _clearTypeSelectionsCommand;

        public ICommand OpenOrganizationSelectionCommand => _openOrganizationSelectionCommand ?? (_openOrganizationSelectionCommand = new Command(async () => await GoToOrganizationSelection()));
        private ICommand _openOrganizationSelectionCommand;

        public ICommand ClearOrganizationSelectionsCommand => _clearOrganizationSelectionsCommand ?? (_clearOrganizationSelectionsCommand = new Command(ClearOrganizationSelections));
        private ICommand _clearOrganizationSelectionsCommand;

        public ICommand RemoveDateDueByFilterCommand => _removeDateDueByFilterCommand ?? (_removeDateDueByFilterCommand = new Command(OnRemoveDateDueByFilter));
        private ICommand _removeDateDueByFilterCommand;

        public ICommand SelectDateTypeCommand => _selectDateTypeCommand ?? (_selectDateTypeCommand = new Command(async () => await GoToDateTypeSelection()));
        private ICommand _selectDateTypeCommand;

        public ICommand ClearImpactSelectionCommand => _clearImpactSelectionCommand ?? (_clearImpactSelectionCommand = new Command(ClearImpactSelection));
        private ICommand _clearImpactSelectionCommand;

        private async Task GoToStateSelection()
        {
            // Passes the current states to the picker; OnNavigatedTo reads the "SelectedStates"
            // key when this page comes back into view.
            await TeamNavigationService.PushRfiStateSelection(SelectedStates);
        }

        private async Task GoToTypeSelection()
        {
            // Uses the same "RFI" list parameter that Initialize uses for GetProjectDocumentTypes,
            // and the selection comes back under "SelectedDocumentType".
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.DocumentType, SelectedDocumentTypes, isMultiSelect: true, listParameter: "RFI");
        }

        private async Task GoToOrganizationSelection()
        {
            // Multi-select organization list; the choice comes back under "SelectedOrganization".
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.Organization, SelectedOrganizations, isMultiSelect: true);
        }

        private async Task GoToDateTypeSelection()
        {
            // The chosen type comes back under "SelectedDateType"; DateDueFrom and DateDueTo are
            // not changed by this navigation.
            await TeamNavigationService.PushDateTypeSelection(RfiLocalization.DateDueBy, SelectedDateFilterType);
        }

        /// <summary>
        /// Each Clear method assigns a new empty list or null so the setter sees a change, and then
        /// recomputes CanApply.
        /// </summary>
        private void ClearStateSelections()
        {
            SelectedStates = new List<WorkflowState>();
            UpdateCanApply();
        }

        private void ClearTypeSelections()
        {
            SelectedDocumentTypes = new List<DocumentType>();
            UpdateCanApply();
        }

        private void ClearOrganizationSelections()
        {
            SelectedOrganizations = new List<Organization>();
            UpdateCanApply();
        }

        private void ClearImpactSelection()
        {
            SelectedImpact = null;
            UpdateCanApply();
        }

        /// <summary>
        /// Both dates are reset to DateTime.Now, including the time of day. UpdateCanApply compares
        /// only the .Date parts, so the time part does not affect it.
        /// </summary>
        private void OnRemoveDateDueByFilter()
        {
            SelectedDateFilterType = DateFilterType.None;
            DateDueFrom = DateTime.Now;
            DateDueTo = DateTime.Now;
            UpdateCanApply();
        }

        /// <summary>
        /// Checks states, types, impact, organizations and due date in turn, and any difference
        /// sets canApply. Lists are compared by count and then by containment, so order does not
        /// matter. For example, if the same two states are saved and selected in reverse order, the
        /// counts are equal and containment holds, so no change is recorded.
        /// </summary>
        private void UpdateCanApply()
        {
            var canApply = false;

            //Update states changes
            var originalStates = _currentFilter.States ?? new List<WorkflowState>();
            if (originalStates.Count != SelectedStates.Count
                || !SelectedStates.All(x => originalStates.Contains(x)))
                canApply = true;

            //Update types changes
            var originalTypes = _currentFilter.Types ?? new List<long>();
            // Saved Types are long ids, and each selected DocumentType is matched by its Id.
            if (originalTypes.Count != SelectedDocumentTypes.Count
                || !SelectedDocumentTypes.All(x => originalTypes.Contains(x.Id)))
                canApply = true;

            //Update impact changes
            var noOriginalImpact = _currentFilter.Impact == default(ImpactType);
            // Impact registers as a change when a saved impact is cleared, or when an impact is
            // set that differs from the saved one.
            if ((!noOriginalImpact && SelectedImpact == null)
                || (SelectedImpact.HasValue && SelectedImpact.Value != _currentFilter.Impact))
                canApply = true;

            //Update organization changes
            var originalOrganizations = _currentFilter.Organizations ?? new List<int>();

            // Organizations are matched by Id in the same count-then-containment way as states and
            // types.
            if (originalOrganizations.Count != SelectedOrganizations.Count
                || !SelectedOrganizations.All(x => originalOrganizations.Contains(x.Id)))
                canApply = true;

            //Update date changes
            var originalDateFilterType = _currentFilter.DueDate?.FilterType ?? DateFilterType.None;

            //Only check dates if they are the same type as original, otherwise can apply must already be true.
            if (originalDateFilterType == SelectedDateFilterType &&
                ((originalDateFilterType != DateFilterType.None && _currentFilter.DueDate?.FromDate.Date != DateDueFrom.Date) ||
                 (originalDateFilterType == DateFilterType.Range && _currentFilter.DueDate?.ToDate?.Date != DateDueTo.Date)))
                canApply = true;

            // Assigned once at the end so CanApply raises at most one change per call.
            CanApply = canApply;
        }

        /// <summary>
        /// Writes only when CanApply is true, but always pops with FilterChanged set, even when
        /// nothing was written.
        /// </summary>
        private async Task ApplyFilters()
        {
            if (CanApply)
            {
                // If nothing is selected at all, the stored filter is cleared instead of saving an
                // empty one.
                if (!SelectedStates.Any() && SelectedDateFilterType == DateFilterType.None &&
                    !SelectedDocumentTypes.Any() && !SelectedOrganizations.Any() && !SelectedImpact.HasValue)
                {
                    await FilterService.ClearFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.Rfi);
                }
                else
                {
                    // Each Open is followed by Hold, which reverses the removal in Initialize. For
                    // example, selected [Open] is saved as [Open, Hold].
                    var states = new List<WorkflowState>();

                    foreach (var state in SelectedStates)
                    {
                        states.Add(state);

                        if (state == WorkflowState.Open)
                        {
                            states.Add(WorkflowState.Hold);
                        }
                    }

                    // Null selection lists become empty lists. GetValueOrDefault turns a null
                    // impact into default(ImpactType), which Initialize reads back as no impact.
                    var filter = new RfiListFilter
                    {
                        States = states,
                        Types = SelectedDocumentTypes?.Select(x => (long)x.Id)?.ToList() ?? new List<long>(),
                        Organizations = SelectedOrganizations?.Select(x => x.Id)?.ToList() ?? new List<int>(),
                        Impact = SelectedImpact.GetValueOrDefault()
                    };

                    // DueDate stays null for None. ToDate is written only for Range, and each
                    // DateTime converts to a DateTimeOffset using the local offset.
                    if (SelectedDateFilterType != DateFilterType.None)
                    {
                        filter.DueDate = new Models.DateFilter
                        {
                            FilterType = SelectedDateFilterType,
                            FromDate = DateDueFrom,
                            ToDate = SelectedDateFilterType == DateFilterType.Range
                                ? (DateTimeOffset?)DateDueTo
                                : null
                        };
                    }
                    await FilterService.SaveFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.Rfi, filter);
                }
            }

            await TeamNavigationService.Pop(new NavigationParameters { { "FilterChanged", true } });
        }

        /// <summary>
        /// With pending changes, an action sheet offers Apply or Discard. Apply saves and pops
        /// through ApplyFilters, Discard leaves without saving, and Cancel or any other result
        /// keeps the page open. Without pending changes the page simply goes back.
        /// </summary>
        protected override async void GoBack()
        {
            if (CanApply)
            {
                var result = await PageDialogService.DisplayActionSheetAsync(
                    FieldLocalization.Unsaved_Changes,
                    FieldLocalization.Cancel,
                    null,
                    FieldLocalization.Apply,
                    FieldLocalization.Discard);

                if (result == FieldLocalization.Apply)
                {
                    await ApplyFilters();
                }
                else if (result == FieldLocalization.Discard)
                {
                    base.GoBack();
                }
            }
            else
            {
                base.GoBack();
            }

        }
    }
}
