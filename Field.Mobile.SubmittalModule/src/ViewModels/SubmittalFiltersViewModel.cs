/*
 * Backs the filter screen for a project's submittal list, where the user narrows the list by
 * state, document type and organization. Initialize loads the project's stored filter, turns its
 * saved ids back into objects to select, and sets CanApply to false. The type, organization and
 * state pickers are opened as separate pages, and OnNavigatedTo reads their results back from the
 * navigation parameters. Each change of selection calls UpdateCanApply, which compares the
 * selection with the loaded filter. ApplyFilters saves the filter, or clears it when nothing is
 * selected, then pops with "FilterChanged"; GoBack asks first when there are unapplied changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// Selections live in three lists whose setters always receive new instances, so the stored
    /// filter's own lists stay untouched as the baseline for change detection.
    /// </summary>
    public class SubmittalFiltersViewModel : BaseNavigationAwareViewModel<ISubmittalNavigationService>
    {
        #region Injected Services

        /// <summary>
        /// Resolved by Unity property injection; the equality guard skips the change notification
        /// when the same instance is assigned again.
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
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public ISubmittalService SubmittalService
        {
            get => _submittalService;
            set
            {
                if (Equals(_submittalService, value))
                    return;

                _submittalService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public ISubmittalCustomResourceService SubmittalCustomResourceService
        {
            get => _submittalCustomResourceService;
            set
            {
                if (Equals(_submittalCustomResourceService, value))
                    return;

                _submittalCustomResourceService = value;
                // SelectedStateDisplays maps states through this service, so bound labels are
                // refreshed when it is replaced.
                RaisePropertyChanged(nameof(SelectedStateDisplays));
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                    return;

                _projectService = value;
                RaisePropertyChanged();
            }
        }

        #endregion Injected Services

        #region Members

        private IListFilterService _filterService;
        private ISubmittalService _submittalService;
        private ISubmittalCustomResourceService _submittalCustomResourceService;
        private IProjectService _projectService;

        /// <summary>
        /// Set in Initialize from the navigation parameters; every later service and navigation
        /// call uses it, so none of them may run before Initialize.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;
        /// <summary>
        /// The filter as loaded; UpdateCanApply compares against it and never writes to it.
        /// </summary>
        private SubmittalListFilter _currentFilter;
        /// <summary>
        /// Project-specific state labels, loaded once in Initialize and passed to
        /// GetStateDisplayString for every state shown.
        /// </summary>
        private List<CustomResourceString> _customSubmittalStates;

        private CancellationTokenSource _cts;

        private bool _canApply;
        /// <summary>
        /// Start empty rather than null, so the Count and All calls in UpdateCanApply and
        /// ApplyFilters work before any selection arrives.
        /// </summary>
        private List<SubmittalState> _selectedStates = new List<SubmittalState>();
        private List<DocumentType> _selectedDocumentTypes = new List<DocumentType>();
        private List<Organization> _selectedOrganizations = new List<Organization>();

        private ICommand _closeCommand;
        private ICommand _actionCommand;
        private ICommand _openStateSelectionCommand;
        private ICommand _clearStateSelectionsCommand;
        private ICommand _selectTypeFilterCommand;
        private ICommand _selectOrgFilterCommand;
        private ICommand _clearTypeSelectionsCommand;
        private ICommand _clearOrgSelectionsCommand;

        #endregion Members

        #region Private Properties

        /// <summary>
        /// Created on first use; its token only goes to the custom state resource load in
        /// Initialize.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        #endregion Private Properties

        #region Public Properties

        public bool CanApply
        {
            get => _canApply;
            set
            {
                if (_canApply == value)
                    return;

                _canApply = value;
                RaisePropertyChanged();
            }
        }

        public List<SubmittalState> SelectedStates
        {
            get => _selectedStates;
            set
            {
                // Lists compare by reference here, so any new list raises change notifications,
                // even one with the same items.
                if (Equals(SelectedStates, value))
                    return;

                _selectedStates = value;
                RaisePropertyChanged(nameof(SelectedStateDisplays));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Yields null when SelectedStates is null; before Initialize has loaded the custom states,
        /// the service receives a null list.
        /// </summary>
        public List<string> SelectedStateDisplays => 
            SelectedStates?.Select(x => SubmittalCustomResourceService.GetStateDisplayString(x,_customSubmittalStates)).ToList();
        public List<DocumentType> SelectedDocumentTypes
        {
            get => _selectedDocumentTypes;
            set
            {
                if (Equals(SelectedDocumentTypes, value))
                    return;

                _selectedDocumentTypes = value;
                RaisePropertyChanged(nameof(SelectedTypeDisplays));
                RaisePropertyChanged();
            }
        }

        public List<Organization> SelectedOrganizations
        {
            get => _selectedOrganizations;
            set
            {
                if (Equals(SelectedOrganizations, value))
                    return;

                _selectedOrganizations = value;
                RaisePropertyChanged(nameof(SelectedOrgDisplays));
                RaisePropertyChanged();
            }
        }

        public List<string> SelectedTypeDisplays => SelectedDocumentTypes?.Select(x => x.DocumentTypeCode).ToList();

        public List<string> SelectedOrgDisplays => SelectedOrganizations?.Select(x => x.OrganizationName).ToList();

        /// <summary>
        /// Routes through the overridden GoBack, so the close button gets the same unsaved-changes
        /// prompt.
        /// </summary>
        public ICommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new Command(GoBack));

        public ICommand ActionCommand =>
            _actionCommand ?? (_actionCommand = new Command(async () => await ApplyFilters()));

        public ICommand OpenStateSelectionCommand =>
            _openStateSelectionCommand ?? (_openStateSelectionCommand = new Command(async () => await GoToStateSelection()));

        public ICommand ClearStateSelectionsCommand =>
            _clearStateSelectionsCommand ?? (_clearStateSelectionsCommand = new Command(ClearStateSelections));

        public ICommand SelectTypeFilterCommand =>
            _selectTypeFilterCommand ?? (_selectTypeFilterCommand = new Command(OpenTypeSelectionList));

        public ICommand SelectOrgFilterCommand =>
            _selectOrgFilterCommand ?? (_selectOrgFilterCommand = new Command(OpenOrgSelectionList));

        public ICommand ClearTypeSelectionsCommand =>
            _clearTypeSelectionsCommand ?? (_clearTypeSelectionsCommand = new Command(ClearTypeSelections));

        public ICommand ClearOrgSelectionsCommand =>
            _clearOrgSelectionsCommand ?? (_clearOrgSelectionsCommand = new Command(ClearOrgSelections));

        #endregion Public Properties

        #region Constructors

        public SubmittalFiltersViewModel(
            INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) :
            base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger)
        {
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Runs as async void, so the awaited loads below finish after the method has already
        /// returned to its caller.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            var filter = await FilterService.GetFilterForList<SubmittalListFilter>(_projectIdentifier.ProjectId,
                WorkItemEntityType.Submittal);

            // With no stored filter, an empty one becomes the baseline, so any selection counts as
            // a change.
            _currentFilter = filter ?? new SubmittalListFilter();

            _customSubmittalStates = await SubmittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(
                _projectIdentifier.EnterpriseId,
                "state",
                Cts.Token);

            // Copies the states so that later edits to the selection cannot change the baseline in
            // _currentFilter.
            if (_currentFilter.States != null)
            {
                SelectedStates = new List<SubmittalState>(_currentFilter.States);
            }
            // Document types are fetched only when the filter stores type ids, since only the ids
            // are saved and the full objects are needed for display.
            if (_currentFilter.Types != null && _currentFilter.Types.Any())
            {
                var documentTypes = await ProjectService.GetProjectDocumentTypes(
                    _projectIdentifier.ProjectId,
                    "SBMTL");

                // Ids missing from the fetched list are dropped; a null result gives an empty
                // selection.
                SelectedDocumentTypes = documentTypes?.Where(x => _currentFilter.Types.Contains(x.Id)).ToList() ??
                                        new List<DocumentType>();
            }
            if (_currentFilter.Organizations != null && _currentFilter.Organizations.Any())
            {
                var organizations =
                    await ProjectService.GetProjectOrganizations(_projectIdentifier.ProjectId);

                SelectedOrganizations = organizations?.Where(x => _currentFilter.Organizations.Contains(x.Id)).ToList() ??
                                        new List<Organization>();
            }

            // The setters above do not call UpdateCanApply, so this marks the freshly loaded
            // filter as unchanged.
            CanApply = false;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a return from a picker page carries selections; a first navigation has none to
            // read.
            if (IsNewNavigation(parameters))
                return;

            // The picker returns untyped objects; each is cast to DocumentType and nulls are left
            // out before the selection is replaced.
            if (parameters.TryGetParameter<List<object>>("SelectedDocumentType",
                out var docTypes))
            {
                SelectedDocumentTypes = 
                    new List<DocumentType>(docTypes
                        .Select(x => (DocumentType) x)
                        .Where(x => x != null));

                UpdateCanApply();

            }

            if (parameters.TryGetParameter<List<SubmittalState>>("SelectedStates",
                out var selectedStates))
            {
                // Copied into a new list, so the setter raises change even when the picker hands
                // back the list it was given.
                SelectedStates = new List<SubmittalState>(selectedStates);
                UpdateCanApply();

            }

            if (parameters.TryGetParameter<List<object>>("SelectedOrganization",
                out var orgs))
            {
                SelectedOrganizations = 
                    new List<Organization>(orgs
                        .Select(x => (Organization) x)
                        .Where(x => x != null));

                UpdateCanApply();

            }
        }

        #endregion Overrides

        #region Methods

        private async Task GoToStateSelection()
        {
            // Passes the current selection so the picker opens with those states already chosen.
            await TeamNavigationService.PushSubmittalStateSelection(_projectIdentifier, SelectedStates);
        }

        private void ClearStateSelections()
        {
            // A new empty list instead of Clear(), so the setter fires and the baseline lists are
            // not shared.
            SelectedStates = new List<SubmittalState>();
            UpdateCanApply();
        }

        private async void OpenTypeSelectionList()
        {
            // Asks the picker for submittal document types only, using the same "SBMTL" code as
            // Initialize.
            await TeamNavigationService.PushSelectionListModal(
                _projectIdentifier,
                SelectionListType.DocumentType,
                SelectedDocumentTypes,
                null,
                true,
                "SBMTL"
            );
        }

        private async void OpenOrgSelectionList()
        {
            await TeamNavigationService.PushSelectionListModal(
                _projectIdentifier,
                SelectionListType.Organization,
                SelectedOrganizations,
                null,
                true
            );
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
        /// A category counts as changed when its count differs or a selected item is missing from
        /// the saved ids, so order is ignored. Example: saved Types {5, 9} with 9 and 5 selected is
        /// unchanged; only 5 selected gives count 1 against 2, so it has changed.
        /// </summary>
        private async void UpdateCanApply()
        {
            bool changed = false;
            // A filter with null states compares as an empty list, so an empty selection matches
            // it.
            List<SubmittalState> originalStates = _currentFilter.States ?? new List<SubmittalState>();

            if (originalStates.Count != SelectedStates.Count || !SelectedStates.All(x => originalStates.Contains(x)))
            {
                changed = true;
            }

            List<long> originalTypes = _currentFilter.Types ?? new List<long>();
            if (originalTypes.Count != SelectedDocumentTypes.Count ||
                !SelectedDocumentTypes.All(x => originalTypes.Contains(x.Id)))
            {
                changed = true;
            }

            List<int> originalOrgs = _currentFilter.Organizations ?? new List<int>();
            if (originalOrgs.Count != SelectedOrganizations.Count ||
                !SelectedOrganizations.All(x => originalOrgs.Contains(x.Id)))
            {
                changed = true;
            }


            // Because this method is async void, on iOS its callers return before CanApply is
            // updated.
            if (RuntimePlatformService.GetCurrentPlatform() == Runtime.iOS)
            {
                await Task.Delay(100);
            }

            CanApply = changed;
        }

        /// <summary>
        /// Without pending changes nothing is stored and the page just pops, still passing
        /// FilterChanged as true.
        /// </summary>
        private async Task ApplyFilters()
        {
            if (CanApply)
            {
                // With all three selections empty, the stored filter is removed instead of being
                // saved empty.
                if (!SelectedStates.Any() && !SelectedDocumentTypes.Any() && !SelectedOrganizations.Any())
                {
                    await FilterService.ClearFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.Submittal);
                }
                else
                {
                    // States keeps the SelectedStates list itself, while types and organizations
                    // are saved as id lists only.
                    var filter = new SubmittalListFilter
                    {
                        States = SelectedStates,
                        Types = SelectedDocumentTypes?.Select(x => (long)x.Id).ToList() ?? new List<long>(),
                        Organizations = SelectedOrganizations?.Select(x => x.Id).ToList() ?? new List<int>()
                    };

                    await FilterService.SaveFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.Submittal,
                        filter);
                }
            }

            // Runs after saving or clearing, so the list page receives FilterChanged only after
            // the stored filter is updated.
            await TeamNavigationService.Pop(new NavigationParameters {{"FilterChanged", true}});
        }

        /// <summary>
        /// Only Apply and Discard leave the page; Cancel or dismissing the sheet keeps it open with
        /// the pending selections.
        /// </summary>
        protected override async void GoBack()
        {
            if (CanApply)
            {
                var result = await PageDialogService.DisplayActionSheetAsync(
                    FieldLocalization.Unsaved_Changes, 
                    FieldLocalization.Cancel, 
                    null, 
                    FieldLocalization.Apply, FieldLocalization.Discard);

                if (result == FieldLocalization.Apply)
                {
                    // Apply pops through ApplyFilters, so base.GoBack is not called in this
                    // branch.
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

        #endregion Methods
    }
}
