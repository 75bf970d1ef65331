/*
 * Backs a page that creates or edits a PCO record for one project. Initialize reads the project
 * identifier, loads the project name, and fills the fields from the stored PCO when the "EditMode"
 * navigation parameter is true, then hides the number field when project settings turn on
 * auto-numbering. Type, contract and status are picked on a separate lookup page; the key passed
 * when opening that page comes back in OnNavigatedTo and sets the matching selection. Saving
 * either builds a new PCOView, creates it and pops with the new item's identifier, or copies the
 * fields onto the loaded PCO and its view and updates them. Going back first compares the fields
 * with the starting state and asks before discarding.
 */
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOCreateEditViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        /// <summary>
        /// Set once, at the end of FillFields. It chooses between the create and update paths in
        /// SaveAndCreatePCO and between the two change checks in GoBackAndCheckForSave.
        /// </summary>
        private bool _editMode;
        private bool _isStandalone = false;
        private bool _canSave;
        private string _projectName;
        private bool _datePickerIsVisible = false;
        private bool _showNumber = true;
        private bool _showType = true;
        /// <summary>
        /// Holds NewPCO until FillFields finds a stored PCO, which switches it to EditPCO.
        /// </summary>
        private string _title = ChangeMgmtLocalization.NewPCO;
        private string _titleText;
        private string _numberText;
        /// <summary>
        /// Required for saving only while ShowType is true; see AllFieldsEntered.
        /// </summary>
        private PCOLookup _selectedType;
        private string _selectedTypeText;
        private DateTime? _originationDate;
        private PCOLookup _selectedContract;
        private string _selectedContractText;
        private string _descriptionText;
        /// <summary>
        /// Stays Medium in edit mode when the stored priority is null or does not parse to a
        /// Priority value.
        /// </summary>
        private Priority _selectedPriority = Priority.Medium;
        /// <summary>
        /// Starts at 0, so a new PCO is saved with a ROM of 0 unless the user changes it.
        /// </summary>
        private decimal? _ROM = 0.0M;
        private PCOLookup _selectedStatus;
        private string _selectedStatusText;
        private IProjectService _projectService;
        private IPCOService _pcoService;
        private IPCOViewService _pcoViewService;
        /// <summary>
        /// Assigned in Initialize before any other step, and read by the lookup pushes, both save
        /// paths and the created-item navigation.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;
        /// <summary>
        /// Assigned only in the edit branch of FillFields: the loaded PCO, or an empty PCO when
        /// none is found. AnyChangesForEdit and the edit save read it, and both run only when
        /// EditMode is true.
        /// </summary>
        private PCO _pco;
        /// <summary>
        /// In edit mode this is the view loaded by client id and may be null. In create mode it is
        /// built during save and then read for its ClientId.
        /// </summary>
        private PCOView _pcoView;
        private ICommand _saveCommand;
        private ICommand _openTypeSelectionCommand;
        private ICommand _openContractSelectionCommand;
        private ICommand _openStatusSelectionCommand;
        private ICommand _goBackAndCheckForSaveCommand;
        /// <summary>
        /// Both date commands are created lazily by their getters rather than in the constructor.
        /// </summary>
        private DelegateCommand _clearDatePickerCommand;
        private DelegateCommand _openDatePickerCommand;

        /// <summary>
        /// Like every property here, the setter returns early when the value is unchanged, so
        /// PropertyChanged fires only on a real change.
        /// </summary>
        public bool EditMode
        {
            get => _editMode;
            set
            {
                if (_editMode == value)
                {
                    return;
                }

                _editMode = value;
                RaisePropertyChanged(nameof(EditMode));
            }
        }

        public bool IsStandalone
        {
            get => _isStandalone;
            set
            {
                if (_isStandalone == value)
                {
                    return;
                }

                _isStandalone = value;
                RaisePropertyChanged(nameof(IsStandalone));
            }
        }

        public bool CanSave
        {
            get => _canSave;
            set
            {
                if (_canSave == value)
                {
                    return;
                }
                _canSave = value;
                RaisePropertyChanged(nameof(CanSave));
            }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                if (string.Equals(_projectName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }

        public bool DatePickerIsVisible
        {
            get => _datePickerIsVisible;
            set
            {
                if (_datePickerIsVisible == value)
                {
                    return;
                }

                _datePickerIsVisible = value;
                RaisePropertyChanged(nameof(DatePickerIsVisible));
            }
        }

        /// <summary>
        /// Set to false in edit mode or under auto-numbering. AllFieldsEntered then no longer
        /// requires a number.
        /// </summary>
        public bool ShowNumber
        {
            get => _showNumber;
            set
            {
                if (_showNumber == value)
                {
                    return;
                }

                _showNumber = value;
                RaisePropertyChanged(nameof(ShowNumber));
            }
        }

        /// <summary>
        /// Set to false in edit mode, so AllFieldsEntered no longer requires a type.
        /// </summary>
        public bool ShowType
        {
            get => _showType;
            set
            {
                if (_showType == value)
                {
                    return;
                }

                _showType = value;
                RaisePropertyChanged(nameof(ShowType));
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string TitleText
        {
            get { return _titleText; }
            set
            {
                if (string.Equals(_titleText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _titleText = value;
                RaisePropertyChanged(nameof(TitleText));
            }
        }

        /// <summary>
        /// CanSave is recomputed before the notification is raised, so a binding that reacts to
        /// NumberText already sees the new CanSave.
        /// </summary>
        public string NumberText
        {
            get { return _numberText; }
            set
            {
                if (string.Equals(_numberText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _numberText = value;
                CanSave = AllFieldsEntered();
                RaisePropertyChanged(nameof(NumberText));
            }
        }

        /// <summary>
        /// Notifies, recomputes CanSave, then mirrors the lookup's Display into SelectedTypeText. A
        /// null lookup clears the text.
        /// </summary>
        public PCOLookup SelectedType
        {
            get { return _selectedType; }
            set
            {
                if (Equals(_selectedType, value))
                {
                    return;
                }

                _selectedType = value;
                RaisePropertyChanged(nameof(SelectedType));
                CanSave = AllFieldsEntered();
                SelectedTypeText = _selectedType?.Display;
            }
        }

        public string SelectedTypeText
        {
            get => _selectedTypeText;
            set
            {
                if (string.Equals(_selectedTypeText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedTypeText = value;
                RaisePropertyChanged(nameof(SelectedTypeText));
            }
        }

        public DateTime? OriginationDate
        {
            get => _originationDate;
            set
            {
                // Two nulls compare equal, so clearing an already empty date raises nothing.
                if (OriginationDate == value)
                {
                    return;
                }
                _originationDate = value;
                // Also raises a change for OpenDatePickerCommand, so anything bound to that
                // command re-reads it whenever the date changes.
                RaisePropertyChanged(nameof(OpenDatePickerCommand));
                RaisePropertyChanged(nameof(OriginationDate));
            }
        }

        /// <summary>
        /// Mirrors Display into SelectedContractText. Unlike the type, the contract has no effect
        /// on CanSave.
        /// </summary>
        public PCOLookup SelectedContract
        {
            get { return _selectedContract; }
            set
            {
                if (Equals(_selectedContract, value))
                {
                    return;
                }

                _selectedContract = value;
                RaisePropertyChanged(nameof(SelectedContract));
                SelectedContractText = _selectedContract?.Display;
            }
        }

        public string SelectedContractText
        {
            get => _selectedContractText;
            set
            {
                if (string.Equals(_selectedContractText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedContractText = value;
                RaisePropertyChanged(nameof(SelectedContractText));
            }
        }

        public string DescriptionText
        {
            get { return _descriptionText; }
            set
            {
                if (string.Equals(_descriptionText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _descriptionText = value;
                // AllFieldsEntered does not read the description, so this recompute only reflects
                // the current number and type.
                CanSave = AllFieldsEntered();
                RaisePropertyChanged(nameof(DescriptionText));
            }
        }

        public Priority SelectedPriority
        {
            get => _selectedPriority;
            set
            {
                if (_selectedPriority == value)
                {
                    return;
                }

                _selectedPriority = value;
                RaisePropertyChanged(nameof(SelectedPriority));
            }
        }

        public decimal? ROM
        {
            get => _ROM;
            set
            {
                if (ROM == value)
                {
                    return;
                }

                _ROM = value;
                RaisePropertyChanged(nameof(ROM));
            }
        }

        /// <summary>
        /// Mirrors Display into SelectedStatusText. A null lookup clears the text.
        /// </summary>
        public PCOLookup SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                if (Equals(_selectedStatus, value))
                {
                    return;
                }

                _selectedStatus = value;
                RaisePropertyChanged(nameof(SelectedStatus));
                SelectedStatusText = _selectedStatus?.Display;
            }
        }

        public string SelectedStatusText
        {
            get => _selectedStatusText;
            set
            {
                if (string.Equals(_selectedStatusText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedStatusText = value;
                RaisePropertyChanged(nameof(SelectedStatusText));
            }
        }

        /// <summary>
        /// Unity fills these services by property injection after construction. Initialize and the
        /// save methods call them, so they must be set before navigation starts.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                {
                    return;
                }

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IPCOService PCOService
        {
            get => _pcoService;
            set
            {
                if (Equals(_pcoService, value))
                {
                    return;
                }

                _pcoService = value;
                RaisePropertyChanged(nameof(PCOService));
            }
        }

        [Dependency]
        public IPCOViewService PCOViewService
        {
            get => _pcoViewService;
            set
            {
                if (Equals(_pcoViewService, value))
                {
                    return;
                }

                _pcoViewService = value;
                RaisePropertyChanged(nameof(PCOViewService));
            }
        }

        public ICommand SaveCommand
        {
            get => _saveCommand;
            set
            {
                if (Equals(_saveCommand, value))
                {
                    return;
                }

                _saveCommand = value;
                RaisePropertyChanged(nameof(SaveCommand));
            }
        }

        public ICommand OpenTypeSelectionCommand
        {
            get => _openTypeSelectionCommand;
            set
            {
                if (Equals(_openTypeSelectionCommand, value))
                {
                    return;
                }

                _openTypeSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenTypeSelectionCommand));
            }
        }

        public ICommand OpenContractSelectionCommand
        {
            get => _openContractSelectionCommand;
            set
            {
                if (Equals(_openContractSelectionCommand, value))
                {
                    return;
                }

                _openContractSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenContractSelectionCommand));
            }
        }

        public ICommand OpenStatusSelectionCommand
        {
            get => _openStatusSelectionCommand;
            set
            {
                if (Equals(_openStatusSelectionCommand, value))
                {
                    return;
                }

                _openStatusSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenStatusSelectionCommand));
            }
        }

        public ICommand GoBackAndCheckForSaveCommand
        {
            get => _goBackAndCheckForSaveCommand;
            set
            {
                if (Equals(_goBackAndCheckForSaveCommand, value))
                {
                    return;
                }

                _goBackAndCheckForSaveCommand = value;
                RaisePropertyChanged(nameof(GoBackAndCheckForSaveCommand));
            }
        }

        /// <summary>
        /// The DelegateCommand is created on first read and the same instance is returned
        /// afterwards.
        /// </summary>
        public ICommand ClearDateSelectedCommand
        {
            get => _clearDatePickerCommand ??
                   (_clearDatePickerCommand = new DelegateCommand(ClearDatePickerValue));
        }

        public ICommand OpenDatePickerCommand
        {
            get => _openDatePickerCommand ??
                   (_openDatePickerCommand = new DelegateCommand(OpenDatePicker));
        }

        /// <summary>
        /// The async work is wrapped in Xamarin Forms Commands here, while the two date commands
        /// are created lazily by their getters.
        /// </summary>
        public PCOCreateEditViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            SaveCommand = new Command(async () => await SaveAndCreatePCO());
            OpenTypeSelectionCommand = new Command(async () => await OpenTypeSelection());
            OpenContractSelectionCommand = new Command(async () => await OpenContractSelection());
            OpenStatusSelectionCommand = new Command(async () => await OpenStatusSelection());
            GoBackAndCheckForSaveCommand = new Command(async () => await GoBackAndCheckForSave());
        }

        /// <summary>
        /// The order matters: FillFields sets EditMode and may hide number and type, then
        /// SetFieldVisibility can only hide the number further. With ConfigureAwait(false) the
        /// later steps may resume off the main thread, which is why the UI-facing values are set
        /// through Device.InvokeOnMainThreadAsync.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            await SetProjectName(_projectIdentifier.ProjectId).ConfigureAwait(false);
            await FillFields(parameters).ConfigureAwait(false);
            await SetFieldVisibility(_projectIdentifier).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs again when the lookup page pops back. Each key is the one passed by
        /// OpenTypeSelection, OpenContractSelection or OpenStatusSelection, and a selection is
        /// applied only if its key is present.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.TryGetParameter("TypeLookup", out PCOLookup typeLookup))
            {
                SelectedType = typeLookup;
            }
            if (parameters.TryGetParameter("ContractLookup", out PCOLookup contractLookup))
            {
                SelectedContract = contractLookup;
            }

            if (parameters.TryGetParameter("StatusLookup", out PCOLookup statusLookup))
            {
                SelectedStatus = statusLookup;
            }
        }

        /// <summary>
        /// Hides the number only when project settings exist and their auto-numbering type is not
        /// None. It never sets ShowNumber back to true. The standalone flag is set either way.
        /// </summary>
        protected async Task SetFieldVisibility(ProjectIdentifier projectIdentifier)
        {
            var projectSettings = await PCOService.GetPCOProjectSettings(projectIdentifier.ProjectId).ConfigureAwait(false);
            var standalone = await PCOService.IsStandalone(_projectIdentifier.ProjectId).ConfigureAwait(false);

            if (projectSettings != null &&
                projectSettings.AutoNumberingType != Field.DTOs.ChangeManagement.ProjectSettings.PcoAutoNumberingType.None)
            {
                await Device.InvokeOnMainThreadAsync(() => ShowNumber = false);
            }
            await Device.InvokeOnMainThreadAsync(() => IsStandalone = standalone);
        }

        protected async Task FillFields(INavigationParameters parameters)
        {
            // A missing "EditMode" parameter, or one set to false, means create mode.
            bool isEditMode = parameters.TryGetParameter("EditMode", out bool editMode) && editMode;
            if (isEditMode)
            {
                ShowType = false;
                ShowNumber = false;
                var identifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.PCO);
                PCO pco = await PCOService.GetPCO(identifier).ConfigureAwait(false);
                // Loaded by the item's client id. It may be null, and the edit save then passes a
                // null view to UpdatePCO.
                _pcoView = await PCOViewService.GetPCOViewById(identifier.ItemClientId).ConfigureAwait(false);
                if (pco != null)
                {
                    Title = ChangeMgmtLocalization.EditPCO;
                    _pco = pco;
                    // All field assignments run in one main-thread batch. The setters recompute
                    // CanSave and fill the mirrored display texts as they go.
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        NumberText = _pco.Number;
                        TitleText = _pco.Title;

                        OriginationDate = _pco.OriginationDate;
                        // The picker starts visible only when the stored PCO has a date.
                        DatePickerIsVisible = OriginationDate.HasValue;

                        // Each lookup is rebuilt from the stored display text and id.
                        // AnyChangesForEdit compares by Display, so an untouched selection counts
                        // as unchanged.
                        SelectedType = _pco.Type == null ? null : new PCOLookup
                        {
                            Display = _pco.Type,
                            Id = _pco.TypeId,
                            Type = ChangeLookupTypes.Contract
                        };

                        SelectedContract = pco.Contract == null ? null : new PCOLookup
                        {
                            Display = _pco.Contract,
                            Id = _pco.ContractId,
                            Type = ChangeLookupTypes.Contract
                        };

                        SelectedStatus = _pco.Status == null ? null : new PCOLookup
                        {
                            Display = _pco.Status,
                            Id = _pco.StatusId,
                            Type = ChangeLookupTypes.Status
                        };

                        // The stored priority is a string and is parsed ignoring case. For
                        // example, "medium" becomes Priority.Medium.
                        if (_pco.Priority != null && Enum.TryParse(_pco.Priority, true, out Priority priorityFromEnum))
                        {
                            SelectedPriority = priorityFromEnum;
                        }

                        ROM = _pco.Rom;
                        DescriptionText = _pco.Description;
                    });
                }
                else
                {
                    // No stored PCO was found. An empty PCO gives the edit save and the change
                    // check an object to work with, and the title stays NewPCO.
                    _pco = new PCO();
                }
            }
            // EditMode is set after the fields are filled.
            EditMode = isEditMode;
        }

        protected async Task SetProjectName(int projectId)
        {
            var projectName = await ProjectService.GetProjectName(projectId).ConfigureAwait(false);
            await Device.InvokeOnMainThreadAsync(() => ProjectName = projectName);
        }

        /// <summary>
        /// The number is needed only while ShowNumber is true, and the type only while ShowType is
        /// true. For example, with both shown and the number "" the result is false; in edit mode
        /// both are hidden, so the result is true. Only the NumberText, SelectedType and
        /// DescriptionText setters feed this into CanSave.
        /// </summary>
        protected bool AllFieldsEntered()
        {
            return (!ShowNumber || !string.IsNullOrEmpty(_numberText)) && (!ShowType || _selectedType != null);
        }

        /// <summary>
        /// The "TypeLookup" key is what OnNavigatedTo reads back to set SelectedType.
        /// </summary>
        protected async Task OpenTypeSelection()
        {
            await TeamNavigationService.PushPCOLookupSelection(_projectIdentifier,
                "TypeLookup", ChangeLookupTypes.Type);
        }

        protected async Task OpenContractSelection()
        {
            await TeamNavigationService.PushPCOLookupSelection(_projectIdentifier,
                "ContractLookup",
                ChangeLookupTypes.Contract);
        }

        protected async Task OpenStatusSelection()
        {
            await TeamNavigationService.PushPCOLookupSelection(_projectIdentifier,
                "StatusLookup", ChangeLookupTypes.Status);
        }

        /// <summary>
        /// With no changes the page pops at once. Otherwise DisplayAlertAsync returns true for
        /// Discard, which pops, and false for Cancel, which keeps the page open.
        /// </summary>
        protected async Task GoBackAndCheckForSave()
        {
            bool anyChanges = EditMode ? AnyChangesForEdit() : AnyChangesForCreate();

            if (anyChanges &&
                !await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.Unsaved_Changes,
                    FieldLocalization.Discard, FieldLocalization.Cancel))
            {
                return;
            }
            await TeamNavigationService.Pop().ConfigureAwait(false);
        }

        /// <summary>
        /// Only a title, a description or a chosen type count as changes here. Changing only the
        /// date, contract, status, priority or ROM does not prompt.
        /// </summary>
        protected bool AnyChangesForCreate()
        {
            return !string.IsNullOrEmpty(_titleText) || !string.IsNullOrEmpty(_descriptionText) || _selectedType != null;
        }

        protected bool AnyChangesForEdit()
        {
            // Contract, type and status are compared by display text only, not by id, and dates by
            // their date part only. Priority is compared as text ignoring case, so a stored
            // "MEDIUM" matches Priority.Medium.
            return _pco.Contract != _selectedContract?.Display ||
                   _pco.Description != _descriptionText ||
                   _pco.Number != _numberText ||
                   _pco.OriginationDate?.Date != OriginationDate?.Date ||
                   _pco.Title != _titleText ||
                   _pco.Type != _selectedType?.Display ||
                   _pco.Status != _selectedStatus?.Display ||
                   !SelectedPriority.ToString().Equals(_pco.Priority, StringComparison.OrdinalIgnoreCase) ||
                   _ROM != _pco.Rom;
        }

        protected async Task SaveAndCreatePCO()
        {
            if (!EditMode)
            {
                // A new view is tagged with PCOConstants.Team as its Source and gets a fresh
                // SignalRMessageId on every create.
                _pcoView = SetPCOViewValues(new PCOView(), PCOConstants.Team);
                _pcoView.SignalRMessageId = Guid.NewGuid();
                await PCOService.CreatePCO(_pcoView, _projectIdentifier);
                // Pops with the new item's identifier instead of staying on this page.
                await NavigateToCreatedPCODetail();
            }
            else
            {
                // The loaded PCO is updated in place. Nulls are written when a lookup was cleared,
                // and the project ids are always taken from the current project identifier.
                _pco.Contract = _selectedContract?.Display;
                _pco.ContractId = _selectedContract?.Id;
                _pco.Description = DescriptionText;
                _pco.Number = _numberText;
                _pco.OriginationDate = OriginationDate;
                _pco.Title = _titleText;
                _pco.Type = _selectedType?.Display;
                _pco.TypeId = _selectedType?.Id;
                _pco.Priority = SelectedPriority.ToString();
                _pco.Rom = ROM;
                _pco.StatusId = _selectedStatus?.Id;
                _pco.Status = _selectedStatus?.Display;
                _pco.ProjectId = _projectIdentifier.ProjectId;
                _pco.EnterpriseId = _projectIdentifier.EnterpriseId;
                _pco.BusinessUnitId = _projectIdentifier.BusinessUnitId;
                // A loaded view is updated and keeps its existing Source; if no view was loaded,
                // null is passed to UpdatePCO.
                _pcoView = _pcoView != null ? SetPCOViewValues(_pcoView, _pcoView.Source) : null;
                await PCOService.UpdatePCO(_pco, _pcoView, _projectIdentifier);
                // Pops with no parameters, unlike the create path.
                await TeamNavigationService.Pop();
            }

        }

        /// <summary>
        /// Writes the current field values onto the given view and returns that same instance. The
        /// title goes into both Title and Subject.
        /// </summary>
        private PCOView SetPCOViewValues(PCOView pcoView, string source)
        {
            pcoView.Contract = _selectedContract?.Display;
            pcoView.ContractId = _selectedContract?.Id;
            pcoView.Description = DescriptionText;
            pcoView.Number = _numberText;
            pcoView.OriginationDate = OriginationDate;
            pcoView.Title = _titleText;
            pcoView.Subject = _titleText;
            pcoView.Type = _selectedType?.Display;
            pcoView.TypeId = _selectedType?.Id;
            pcoView.Priority = SelectedPriority.ToString();
            pcoView.Rom = ROM;
            pcoView.StatusId = _selectedStatus?.Id;
            pcoView.Status = _selectedStatus?.Display;
            pcoView.ProjectId = _projectIdentifier.ProjectId;
            pcoView.EnterpriseId = _projectIdentifier.EnterpriseId;
            pcoView.BusinessUnitId = _projectIdentifier.BusinessUnitId;
            pcoView.Source = source;
            return pcoView;
        }

        /// <summary>
        /// Builds the identifier from the ClientId the view holds once CreatePCO has returned, and
        /// hands it to the previous page under "CreatedItemIdentifier".
        /// </summary>
        private async Task NavigateToCreatedPCODetail()
        {
            var identifier = new ProjectItemIdentifier()
            {
                ProjectIdentifier = _projectIdentifier,
                ItemClientId = _pcoView.ClientId,
                ItemEntityType = WorkItemEntityType.PCO
            };

            var navParams = new NavigationParameters
            {
                { "CreatedItemIdentifier", identifier }
            };

            await TeamNavigationService.Pop(navParams);
        }

        /// <summary>
        /// Shows the picker and fills in the current time from TimeProvider only when no date is
        /// set, so an existing date is kept.
        /// </summary>
        private void OpenDatePicker()
        {
            DatePickerIsVisible = true;
            if (!OriginationDate.HasValue)
            {
                OriginationDate = Common.Helpers.TimeProvider.Current.Now;
            }
        }

        /// <summary>
        /// Clears the date and hides the picker. A later OpenDatePicker then starts again from the
        /// current time.
        /// </summary>
        private void ClearDatePickerValue()
        {
            OriginationDate = null;
            DatePickerIsVisible = false;
        }
    }
}
