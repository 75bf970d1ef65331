/*
 * Backs the PCO list filter page: it loads the saved PCO filter for a project and lets the user
 * edit the status, type, number, description, subject and origination-date criteria. Initialize
 * reads the saved filter into _currentFilter and copies its values into the bindable properties.
 * After that, the property setters, ClearFilter and the return path in OnNavigatedTo call
 * UpdateCanApply, which compares the properties against that snapshot and sets CanApply. Status
 * and type choices are made on separate pages pushed through the navigation service, and their
 * results come back as parameters in OnNavigatedTo. ApplyFilters saves a new filter, clears the
 * stored one or leaves storage alone, and then pops with FilterChanged set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.ViewModels;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOFilterPageViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        private IListFilterService _filterService;
        /// <summary>
        /// [Dependency] makes Unity set this property after construction, so it is still null
        /// inside the constructor; Initialize and ApplyFilters both call it.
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

        private IProjectService _projectService;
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
        /// Each command is created on first read and cached in the fields at the end of the class,
        /// so later reads return the same instance. ActionCommand runs ApplyFilters.
        /// </summary>
        public ICommand ActionCommand => _actionCommand ??
                                         (_actionCommand = new Command(async () => { await ApplyFilters(); }));

        public ICommand OpenStatusSelectionCommand => _openStatusSelectionCommand ?? (_openStatusSelectionCommand =
            new Command(async () => { await GoToStatusSelection(); }));

        public ICommand SelectDateCommand => _selectDateCommand ?? (_selectDateCommand = new Command(SelectDate));

        public ICommand OpenTypeSelectionCommand => _openTypeSelectionCommand ?? (_openTypeSelectionCommand =
            new Command(async () => { await GoToTypeSelection(); }));

        public ICommand ClearStatusSelectionCommand => _clearStatusSelectionCommand ?? (_clearStatusSelectionCommand =
            new Command(() => ClearFilter(PCOFilterType.Status)));

        public ICommand ClearDateSelectionCommand => _clearDateSelectionCommand ?? (_clearDateSelectionCommand =
            new Command(() => ClearFilter(PCOFilterType.OriginationDate)));

        public ICommand ClearTypeSelectionCommand => _clearTypeSelectionCommand ?? (_clearTypeSelectionCommand =
            new Command(() => ClearFilter(PCOFilterType.Type)));

        /// <summary>
        /// Snapshot of the stored filter, or an empty PCOListFilter when none is saved.
        /// UpdateCanApply compares the page against it, and while it is still null UpdateCanApply
        /// does nothing.
        /// </summary>
        private PCOListFilter _currentFilter;

        private ProjectIdentifier _projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value))
                    return;
                _projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        /// <summary>
        /// True only when the current fields differ from _currentFilter; ApplyFilters writes to
        /// storage only in that case.
        /// </summary>
        private bool _canApply;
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

        /// <summary>
        /// The setter compares by reference, so any new list instance counts as a change, but it
        /// does not call UpdateCanApply; OnNavigatedTo and ClearFilter call it themselves after
        /// replacing the list.
        /// </summary>
        private List<string> _selectedStatusList = new List<string>();
        public List<string> SelectedStatusList
        {
            get => _selectedStatusList;
            set
            {
                if (Equals(_selectedStatusList, value))
                    return;
                _selectedStatusList = value;
                // all these need to be updated based off the status filter 
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged(nameof(SelectedStatusList));
            }
        }

        private List<string> _selectedTypeList = new List<string>();
        public List<string> SelectedTypeList
        {
            get => _selectedTypeList;
            set
            {
                if (Equals(_selectedTypeList, value))
                    return;
                _selectedTypeList = value;
                // all these need to be updated based off the Type filter 
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged(nameof(SelectedTypeList));
            }
        }

        /// <summary>
        /// UpdateCanApply compares this with !=, so null and an empty string count as different
        /// there, while ApplyFilters treats both as no criterion.
        /// </summary>
        private string _numberFilter;
        public string NumberFilter
        {
            get => _numberFilter;
            set
            {
                if (string.Equals(_numberFilter, value, StringComparison.Ordinal))
                    return;
                _numberFilter = value;
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private string _descriptionFilter;
        public string DescriptionFilter
        {
            get => _descriptionFilter;
            set
            {
                if (string.Equals(_descriptionFilter, value, StringComparison.Ordinal))
                    return;
                _descriptionFilter = value;
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private string _subjectFilter;
        public string SubjectFilter
        {
            get => _subjectFilter;
            set
            {
                if (string.Equals(_subjectFilter, value, StringComparison.Ordinal))
                    return;
                _subjectFilter = value;
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        /// <summary>
        /// None means no date criterion; SelectDate switches this to Range and ClearFilter sets it
        /// back to None.
        /// </summary>
        private DateFilterType _selectedDateFilterType;
        public DateFilterType SelectedDateFilterType
        {
            get => _selectedDateFilterType;
            set
            {
                if (_selectedDateFilterType == value) return;
                _selectedDateFilterType = value;
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged(nameof(SelectedDateFilterType));
                UpdateCanApply();
            }
        }

        /// <summary>
        /// Starts at today's midnight; the bounds are only saved when SelectedDateFilterType is not
        /// None.
        /// </summary>
        private DateTime _originationDateFrom = DateTime.Now.Date;
        public DateTime OriginationDateFrom
        {
            get => _originationDateFrom;
            set
            {
                if (DateTime.Equals(_originationDateFrom, value))
                    return;
                _originationDateFrom = value;
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private DateTime _originationDateTo = DateTime.Now.Date;

        public DateTime OriginationDateTo
        {
            get => _originationDateTo;
            set
            {
                if (DateTime.Equals(_originationDateTo, value))
                    return;
                _originationDateTo = value;
                RaisePropertyChanged(nameof(ClearStatusSelectionCommand));
                RaisePropertyChanged(nameof(ClearDateSelectionCommand));
                RaisePropertyChanged(nameof(ClearTypeSelectionCommand));
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private decimal _minContractChange = 0;

        public decimal MinContractChange
        {
            get => _minContractChange;
            set
            {
                if (decimal.Equals(_minContractChange, value))
                    return;
                _minContractChange = value;
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private decimal _maxContractChange = 0;

        public decimal MaxContractChange
        {
            get => _maxContractChange;
            set
            {
                if (decimal.Equals(_maxContractChange, value))
                    return;
                _maxContractChange = value;
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private decimal _minROM = 0;

        public decimal MinROM
        {
            get => _minROM;
            set
            {
                if (decimal.Equals(_minROM, value))
                    return;
                _minROM = value;
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        private decimal _maxROM = 0;

        public decimal MaxROM
        {
            get => _maxROM;
            set
            {
                if (decimal.Equals(_maxROM, value))
                    return;
                _maxROM = value;
                RaisePropertyChanged();
                UpdateCanApply();
            }
        }

        /// <summary>
        /// Only forwards the services to the base class; the injected properties are not set yet at
        /// this point.
        /// </summary>
        public PCOFilterPageViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel,
            logger)
        {
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; until the filter lookup finishes,
        /// _currentFilter stays null and UpdateCanApply ignores edits.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            this.ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            _currentFilter = await FilterService.GetFilterForSubList<PCOListFilter>(this.ProjectIdentifier.ProjectId,
                SubListType.PCO, WorkItemEntityType.PCO);
            
            // create a new filter if it doesn't exist yet
            if (_currentFilter == null)
            {
                // With no saved filter the fields keep their defaults and CanApply stays false;
                // the empty PCOListFilter becomes the baseline, so any selection then enables
                // Apply.
                _currentFilter = new PCOListFilter();
                return;
            }
            else
            {
                // Copies the saved lists instead of sharing them, so later selections leave the
                // snapshot intact for comparison.
                SelectedStatusList = _currentFilter.Status != null
                    ? new List<string>(_currentFilter.Status)
                    : new List<string>();
                SelectedTypeList = _currentFilter.Types != null
                    ? new List<string>(_currentFilter.Types)
                    : new List<string>();
                DescriptionFilter = _currentFilter.Description;
                NumberFilter = _currentFilter.Number;
                SubjectFilter = _currentFilter.Subject;
                // Only a Range origination filter is loaded. Any other saved date type leaves
                // the date fields at their defaults.
                if (_currentFilter.OriginationDate != null &&
                    _currentFilter.OriginationDate?.FilterType == DateFilterType.Range)
                {
                    SelectedDateFilterType = DateFilterType.Range;
                    OriginationDateFrom = _currentFilter.OriginationDate.FromDate.DateTime;
                    // A saved range with no end date falls back to the current time, while
                    // UpdateCanApply still sees the saved end as null, which differs from any
                    // selected day.
                    OriginationDateTo = _currentFilter.OriginationDate?.ToDate?.DateTime ?? DateTime.Now;
                }
            }
            // The setters above run UpdateCanApply as values load; resetting here makes the page
            // open with Apply off, even where a loaded value such as the end-date fallback differs
            // from the snapshot.
            CanApply = false;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Selections are read only when coming back from a pushed page, not on the first
            // arrival.
            if (IsNewNavigation(parameters))
                return;
            IList<object> selectedStatus;
            // The selection pages return their choices as object lists; each entry is cast to
            // string, and a non-string entry throws InvalidCastException.
            if (parameters.TryGetParameter("SelectedStatus", out selectedStatus))
            {
                SelectedStatusList = selectedStatus.Select(x => (string)x).ToList();
                UpdateCanApply();
            }

            IList<object> selectedTypes;
            if (parameters.TryGetParameter("SelectedTypes", out selectedTypes))
            {
                SelectedTypeList = selectedTypes.Select(x => (string)x).ToList();
                UpdateCanApply();
            }
        }

        /// <summary>
        /// Resets one criterion and recomputes CanApply. Clearing the date sets both bounds to the
        /// current time of day, which has no effect on the comparison because UpdateCanApply checks
        /// the bounds only by calendar day and only for Range.
        /// </summary>
        private void ClearFilter(PCOFilterType filter)
        {
            switch (filter)
            {
                case PCOFilterType.Type:
                    SelectedTypeList = new List<string>();
                    break;
                case PCOFilterType.Status:
                    SelectedStatusList = new List<string>();
                    break;
                case PCOFilterType.OriginationDate:
                    SelectedDateFilterType = DateFilterType.None;
                    OriginationDateFrom = DateTime.Now;
                    OriginationDateTo = DateTime.Now;
                    break;
            }

            UpdateCanApply();
        }

        private async Task GoToStatusSelection()
        {
            // Passes the current list to the status page; the choices it returns arrive in
            // OnNavigatedTo under SelectedStatus.
            await TeamNavigationService.PushPCOStatusSelection(ProjectIdentifier, SelectedStatusList);
        }

        private void SelectDate()
        {
            // Picking a date turns on the range filter.
            SelectedDateFilterType = DateFilterType.Range;
        }

        private async Task GoToTypeSelection()
        {
            // The chosen types come back in OnNavigatedTo under SelectedTypes.
            await TeamNavigationService.PushPCOTypesSelection(ProjectIdentifier, SelectedTypeList);
        }

        private async Task ApplyFilters()
        {
            // only allow the filter to change if filters are different
            if (CanApply)
            {
                // With at least one criterion set, a new filter replaces the stored one; with
                // none, the stored filter is cleared instead of saving an empty one. For example,
                // emptying every field of a saved status-only filter enables Apply and takes the
                // clear branch.
                if (SelectedStatusList.Any() || SelectedTypeList.Any() || !String.IsNullOrEmpty(NumberFilter) ||
                    !String.IsNullOrEmpty(DescriptionFilter) || !String.IsNullOrEmpty(SubjectFilter) ||
                    SelectedDateFilterType != DateFilterType.None)
                {
                    // The selected lists are handed over as they are, not copied.
                    var filter = new PCOListFilter
                    {
                        Status = SelectedStatusList ?? new List<string>(),
                        Types = SelectedTypeList ?? new List<string>(),
                        Description = DescriptionFilter,
                        Number = NumberFilter,
                        Subject = SubjectFilter
                    };
                    if (SelectedDateFilterType != DateFilterType.None)
                    {
                        // Initialize reads these back through FromDate.DateTime and
                        // ToDate?.DateTime.
                        filter.OriginationDate = new DateFilter()
                        {
                            FilterType = SelectedDateFilterType,
                            FromDate = OriginationDateFrom,
                            ToDate = OriginationDateTo
                        };
                    }

                    await FilterService.SaveFilterForSubList(this.ProjectIdentifier.ProjectId, filter,
                        SubListType.PCO, WorkItemEntityType.PCO);
                }
                else
                {
                    await FilterService.ClearFilterForSubList(ProjectIdentifier.ProjectId,
                        SubListType.PCO, WorkItemEntityType.PCO);
                }
            }

            // Runs whether or not anything was stored, so the caller always receives FilterChanged
            // true when leaving through this command.
            await TeamNavigationService.Pop(new NavigationParameters {{"FilterChanged", true}}, true);
        }

        /// <summary>
        /// Starts from false and switches the flag on when any compared field differs from the
        /// saved snapshot; no check can switch it back off.
        /// </summary>
        private void UpdateCanApply()
        {
            if (_currentFilter == null)
                return;

            bool canApply = false;
            var originalStatus = _currentFilter.Status ?? new List<string>();
            // Lists match when the counts agree and every selected entry is in the saved list, so
            // order is ignored. Saved [A, B] and selected [B, A] leave the flag off, while
            // selected [A] gives counts 2 and 1 and sets it.
            if (originalStatus.Count != SelectedStatusList.Count ||
                !SelectedStatusList.All(x => originalStatus.Contains(x)))
            {
                canApply = true;
            }

            var originalTypes = _currentFilter.Types ?? new List<string>();
            if (originalTypes.Count != SelectedTypeList.Count || !SelectedTypeList.All(x => originalTypes.Contains(x)))
            {
                canApply = true;
            }

            // String inequality is ordinal, and a saved null differs from an empty string entered
            // on the page.
            if (_currentFilter.Description != DescriptionFilter)
            {
                canApply = true;
            }

            if (_currentFilter.Number != NumberFilter)
            {
                canApply = true;
            }

            if (_currentFilter.Subject != SubjectFilter)
            {
                canApply = true;
            }

            // A saved filter without an origination date counts as None. Because && binds tighter
            // than ||, the bounds are compared only when the saved type is Range, and a saved end
            // date of null differs from any selected day.
            var currentDateFilterType = _currentFilter.OriginationDate?.FilterType ?? DateFilterType.None;
            // Only the calendar day of each bound is compared, so any time-of-day difference is
            // ignored. For example, 10:00 and 15:30 on the same day count as equal. The bounds are
            // only checked when both the saved and the current type are Range.
            if (currentDateFilterType != SelectedDateFilterType ||
                currentDateFilterType == DateFilterType.Range &&
                (_currentFilter.OriginationDate?.ToDate?.Date != OriginationDateTo.Date ||
                 currentDateFilterType == DateFilterType.Range &&
                 _currentFilter.OriginationDate?.FromDate.Date != OriginationDateFrom.Date))
            {
                canApply = true;
            }

            // Assigned once at the end, so each call raises at most one CanApply change.
            CanApply = canApply;
        }

        #region Fields and Properties
        /// <summary>
        /// Backing fields for the lazily created commands above.
        /// </summary>
        private ICommand _actionCommand;
        private ICommand _openStatusSelectionCommand;
        private ICommand _selectDateCommand;
        private ICommand _openTypeSelectionCommand;
        private ICommand _clearStatusSelectionCommand;
        private ICommand _clearDateSelectionCommand;
        private ICommand _clearTypeSelectionCommand;
        #endregion

    }
}
