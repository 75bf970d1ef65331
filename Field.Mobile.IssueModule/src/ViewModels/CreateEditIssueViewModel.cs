/*
 * Backs a screen that creates an issue, edits a stored one, or edits a draft, chosen by the
 * "CreateEditMode" navigation parameter. Initialize reads the navigation parameters and loads the
 * project, issue settings and project settings through injected services. It then either fills
 * defaults for a new issue or loads the stored issue and its participants. Picker lists and the
 * rich-text editor open as modal pages, and their results come back through OnNavigatedTo, which
 * passes them to UpdateIssueSelections to set the selected-value properties. When the user saves,
 * ValidateIssue must pass before GenerateIssueFromSelections copies those properties onto an
 * Issue, which is saved with its participants, attachments and related records before navigating
 * back.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.IssueModule.Converters;
using Field.Mobile.IssueModule.Extensions;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using UnityAttribute = Unity.DependencyAttribute;
using Xamarin.Forms;
using Prism.Events;
using Prism.Commands;

namespace Field.Mobile.IssueModule.ViewModels
{
    /// <summary>
    /// Implements IConfirmDeepLinkNavigationAsync only to refuse deep-link navigation.
    /// CanDeepLinkNavigateAsync returns false unconditionally.
    /// </summary>
    public class CreateEditIssueViewModel : BaseNavigationAwareViewModel<IIssueNavigationService>, IConfirmDeepLinkNavigationAsync
    {
        #region Fields
        /// <summary>
        /// Built from the navigation parameters in Initialize. In edit modes its ItemClientId is
        /// replaced with the loaded issue's client id, and it is replaced again after a save, so
        /// the number-uniqueness check and the related-records commit use the stored issue's client
        /// id.
        /// </summary>
        private ProjectItemIdentifier _issueIdentifier;
        /// <summary>
        /// Stops a second selection modal from being pushed before the first returns. OpenList and
        /// OpenCcSelection set it to true. Initialize resets it, and so does OnNavigatedTo when
        /// this page is shown again.
        /// </summary>
        private bool _listIsOpen;
        /// <summary>
        /// Issue settings for the project, loaded in Initialize. They feed auto-numbering, the role
        /// filters for the contact lists, the due-date day counts and the default responsible party
        /// for a document type.
        /// </summary>
        private IssueProjectSettings _settings;
        /// <summary>
        /// Project settings whose WorkDaysEnabled flag, and the settings object itself, drive the
        /// work-day due-date calculation.
        /// </summary>
        private ProjectSettings _projectSettings;
        /// <summary>
        /// Set only when SetDefaultResponsibleAssignment decides the current user may be the
        /// responsible party. HasMadeChanges compares against it so that a prefilled responsible
        /// party does not count as a user change.
        /// </summary>
        private Assignment _defaultResponsible;

        /// <summary>
        /// The issue loaded for editing; it stays null in Create mode. GenerateIssueFromSelections
        /// writes onto this same instance outside Create mode. HasMadeEditChanges compares the
        /// current selections against it, and SendIssue and GoBack read its State to keep the
        /// issue's state on save.
        /// </summary>
        private Issue _originalIssue;
        /// <summary>
        /// Participants loaded for editing. A null result from the service becomes an empty list,
        /// so HasMadeEditChanges can read Count without a null check.
        /// </summary>
        private List<Assignment> _originalParticipants;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Unity fills this service through the property after construction, so it is available in
        /// Initialize but not in the constructor. The other properties marked with the same
        /// attribute follow the same pattern.
        /// </summary>
        [UnityAttribute]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }
        [UnityAttribute]
        public IIssueService IssueService
        {
            get => _issueService;
            set
            {
                if (Equals(_issueService, value)) return;
                _issueService = value;
                RaisePropertyChanged(nameof(IssueService));
            }
        }
        [UnityAttribute]
        public IIssueRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
                RaisePropertyChanged(nameof(RoleService));
            }
        }
        [UnityAttribute]
        public IAttachmentService AttachmentService
        {
            get => _attachmentService;
            set
            {
                if (Equals(_attachmentService, value)) return;
                _attachmentService = value;
                RaisePropertyChanged(nameof(AttachmentService));
            }
        }
        [UnityAttribute]
        public IAssignmentService AssignmentService
        {
            get => _assignmentService;
            set
            {
                if (Equals(_assignmentService, value)) return;
                _assignmentService = value;
                RaisePropertyChanged(nameof(AssignmentService));
            }
        }
        /// <summary>
        /// Parsed in Initialize. It selects the create or edit branch in Initialize, SendIssue,
        /// GoBack, GoBackToDetail and GenerateIssueFromSelections, and decides whether CanDelete
        /// can be true.
        /// </summary>
        public CreateEditMode Mode
        {
            get => _mode;
            set
            {
                if (_mode == value) return;
                _mode = value;
                RaisePropertyChanged(nameof(Mode));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, System.StringComparison.Ordinal)) return;
                _title = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Set to true when the loaded issue has sync errors on record. ParseErrors then maps those
        /// errors onto the field error texts.
        /// </summary>
        public bool HasError
        {
            get => _hasError;
            set
            {
                if (_hasError == value) return;
                _hasError = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// True when the user holds only the minimal issue-create role. The number field is then
        /// hidden and skipped by validation, and SetDefaultDocumentType makes the document type
        /// required when no default type exists.
        /// </summary>
        public bool UseMinimalModal
        {
            get => _useMinimalModal;
            set
            {
                if (_useMinimalModal == value) return;
                _useMinimalModal = value;
                RaisePropertyChanged();
            }
        }
        public Project Project
        {
            get => _project;
            private set
            {
                if (Equals(_project, value)) return;
                _project = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The CC participants. The whole collection is replaced when the participant modal returns
        /// or when state is restored. Save and draft-send pass a copy made with ToList.
        /// </summary>
        public ObservableCollection<Assignment> ParticipantList { get; } = new ObservableCollection<Assignment>();

        /// <summary>
        /// Required by ValidateIssue. The value comes from the current user, a document-type
        /// default, a restored or loaded issue, or the contact list modal, with the last one set
        /// winning.
        /// </summary>
        public Assignment SelectedResponsibleAssignment
        {
            get => _selectedResponsibleAssignment;
            set
            {
                if (Equals(_selectedResponsibleAssignment, value)) return;
                _selectedResponsibleAssignment = value;
                RaisePropertyChanged(nameof(SelectedResponsibleAssignment));
            }
        }
        /// <summary>
        /// Starts as true. When a default document type brings a default responsible party, the
        /// issue settings decide whether the user may still change it.
        /// </summary>
        public bool CanSelectResponsibleContact
        {
            get => _canSelectResponsibleContact;
            set
            {
                if (_canSelectResponsibleContact == value) return;
                _canSelectResponsibleContact = value;
                RaisePropertyChanged(nameof(CanSelectResponsibleContact));
            }
        }
        public string ResponsibleErrorText
        {
            get => _responsibleErrorText;
            set
            {
                if (string.Equals(_responsibleErrorText, value, System.StringComparison.Ordinal)) return;
                _responsibleErrorText = value;
                RaisePropertyChanged();
            }
        }
        public Assignment SelectedToAssignment
        {
            get => _selectedToAssignment;
            set
            {
                if (Equals(_selectedToAssignment, value)) return;
                _selectedToAssignment = value;
                RaisePropertyChanged(nameof(SelectedToAssignment));
            }
        }
        public DocumentType SelectedDocumentType
        {
            get => _selectedDocumentType;
            set
            {
                if (Equals(_selectedDocumentType, value)) return;
                _selectedDocumentType = value;
                RaisePropertyChanged(nameof(SelectedDocumentType));
            }
        }
        /// <summary>
        /// Set to true when the user has a default document type, which locks the picker to that
        /// type.
        /// </summary>
        public bool IsDocumentTypeReadOnly
        {
            get => _isDocumentTypeReadOnly;
            set
            {
                if (_isDocumentTypeReadOnly == value) return;
                _isDocumentTypeReadOnly = value;
                RaisePropertyChanged(nameof(IsDocumentTypeReadOnly));
            }
        }
        public string DocumentTypeErrorText
        {
            get => _documentTypeErrorText;
            set
            {
                if (string.Equals(_documentTypeErrorText, value, System.StringComparison.Ordinal)) return;
                _documentTypeErrorText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Only set when minimal mode finds no default document type. ValidateIssue then rejects a
        /// missing type.
        /// </summary>
        public bool IsDocumentTypeRequired
        {
            get => _isDocumentTypeRequired;
            set
            {
                if (_isDocumentTypeRequired == value) return;
                _isDocumentTypeRequired = value;
                RaisePropertyChanged();
            }
        }
        public string NumberText
        {
            get => _numberText;
            set
            {
                if (string.Equals(_numberText, value, System.StringComparison.Ordinal)) return;
                _numberText = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// True when the issue settings name an auto-numbering type, and false when the settings
        /// are null or the name is empty. When true, ValidateIssue skips the number and
        /// GenerateIssueFromSelections leaves issue.Number untouched.
        /// </summary>
        public bool IsAutoNumber
        {
            get => _isAutoNumber;
            set
            {
                if (_isAutoNumber == value) return;
                _isAutoNumber = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Starts as true, and Initialize turns it off for auto-numbering or minimal mode.
        /// SetFieldsForIssue copies the stored number, and HasMadeEditChanges compares it, only
        /// while the field is visible.
        /// </summary>
        public bool IsNumberFieldVisible
        {
            get => _isNumberFieldVisible;
            set
            {
                if (_isNumberFieldVisible == value) return;
                _isNumberFieldVisible = value;
                RaisePropertyChanged();
            }
        }
        public string NumberErrorText
        {
            get => _numberErrorText;
            set
            {
                if (string.Equals(_numberErrorText, value, System.StringComparison.Ordinal)) return;
                _numberErrorText = value;
                RaisePropertyChanged();
            }
        }
        public string TitleText
        {
            get => _titleText;
            set
            {
                if (string.Equals(_titleText, value, System.StringComparison.Ordinal)) return;
                _titleText = value;
                RaisePropertyChanged();
            }
        }
        public string TitleErrorText
        {
            get => _titleErrorText;
            set
            {
                if (string.Equals(_titleErrorText, value, System.StringComparison.Ordinal)) return;
                _titleErrorText = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// A null value means no description. HasMadeChanges treats any non-null value as user
        /// input, and an editor result with null HtmlText sets it back to null.
        /// </summary>
        public RichText DescriptionRichText
        {
            get => _descriptionRichText;
            set
            {
                if (Equals(_descriptionRichText, value)) return;
                _descriptionRichText = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Starts as Medium. The setter recomputes SelectedDueBy before raising the change, so
        /// changing the priority replaces a hand-picked due date whenever days-to-respond is
        /// enabled and a day count exists for the new priority.
        /// </summary>
        public Priority SelectedPriority
        {
            get => _selectedPriority;
            set
            {
                if (_selectedPriority == value) return;
                _selectedPriority = value;
                SetDueDateForPriority();
                RaisePropertyChanged(nameof(SelectedPriority));
            }
        }
        //All below Priorities can override - Default priority due date settings
        public int? LowPriorityDays
        {
            // A non-null value here takes precedence over DaysToRespond for Low priority in
            // TryGetDaysToComplete. For example, LowPriorityDays 3 with DaysToRespond 10 gives 3
            // days. The Medium and High properties below work the same way for their priorities.
            get => _lowPriorityDays;
            set
            {
                if (System.Nullable.Equals(LowPriorityDays, value)) return;
                _lowPriorityDays = value;
                RaisePropertyChanged();
            }
        }
        public int? MediumPriorityDays
        {
            get => _mediumPriorityDays;
            set
            {
                if (System.Nullable.Equals(MediumPriorityDays, value)) return;
                _mediumPriorityDays = value;
                RaisePropertyChanged();
            }
        }
        public int? HighPriorityDays
        {
            get => _highPriorityDays;
            set
            {
                if (System.Nullable.Equals(HighPriorityDays, value)) return;
                _highPriorityDays = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The shared day count that TryGetDaysToComplete falls back to when the value for the
        /// selected priority is null. OpenDatePicker also uses the settings value of the same name.
        /// </summary>
        public int? DaysToRespond
        {
            get => _daysToRespond;
            set
            {
                if (System.Nullable.Equals(DaysToRespond, value)) return;
                _daysToRespond = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// When false, SetDueDateForPriority returns at once, so priority changes leave
        /// SelectedDueBy alone.
        /// </summary>
        public bool DaysToRespondEnabled
        {
            get => _daysToRespondEnabled;
            set
            {
                if (_daysToRespondEnabled == value) return;
                _daysToRespondEnabled = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// When true, SetDueDateForPriority turns the day count into calendar days through
        /// WorkDayCalculationsHelper before adding it to the current time.
        /// </summary>
        public bool WorkDaysEnabled
        {
            get => _workDaysEnabled;
            set
            {
                if (_workDaysEnabled == value) return;
                _workDaysEnabled = value;
                RaisePropertyChanged();
            }
        }
        //end
        public System.DateTime? SelectedDueBy
        {
            get => _selectedDueBy;
            set
            {
                if (System.Nullable.Equals(SelectedDueBy, value)) return;
                _selectedDueBy = value;
                // Raises a change notification under the OpenDatePickerCommand name before raising
                // its own, so anything bound to that command property re-reads it whenever the
                // date changes.
                RaisePropertyChanged(nameof(OpenDatePickerCommand));
                RaisePropertyChanged(nameof(SelectedDueBy));
            }
        }

        public StatusCode SelectedStatusCode
        {
            get => _selectedStatusCode;
            set
            {
                if (Equals(_selectedStatusCode, value)) return;
                _selectedStatusCode = value;
                RaisePropertyChanged(nameof(SelectedStatusCode));
            }
        }
        public string ReferenceText
        {
            get => _referenceText;
            set
            {
                if (string.Equals(_referenceText, value, System.StringComparison.Ordinal)) return;
                _referenceText = value;
                RaisePropertyChanged();
            }
        }
        public SpecSection SelectedSpecSection
        {
            get => _selectedSpecSection;
            set
            {
                if (Equals(_selectedSpecSection, value)) return;
                _selectedSpecSection = value;
                RaisePropertyChanged(nameof(SelectedSpecSection));
            }
        }
        public string DrawingReferenceText
        {
            get => _drawingReferenceText;
            set
            {
                if (string.Equals(_drawingReferenceText, value, System.StringComparison.Ordinal)) return;
                _drawingReferenceText = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Created in Initialize rather than injected, because its constructor needs services held
        /// by this view model and its base. Both InitializeForCreate and the edit-mode
        /// LoadAttachments depend on it existing first.
        /// </summary>
        public AttachmentListViewModel AttachmentListViewModel
        {
            get => _attachmentListViewModel;
            set
            {
                if (Equals(_attachmentListViewModel, value)) return;
                _attachmentListViewModel = value;
                RaisePropertyChanged(nameof(AttachmentListViewModel));
            }
        }
        [UnityAttribute]
        public EditRelatedRecordsViewModel EditRelatedRecordsViewModel
        {
            get => _editRelatedRecordsViewModel;
            set
            {
                if (Equals(_editRelatedRecordsViewModel, value)) return;
                _editRelatedRecordsViewModel = value;
                // Also raises RelatedRecords, because that property reads its collection from this
                // view model.
                RaisePropertyChanged(nameof(RelatedRecords));
                RaisePropertyChanged(nameof(EditRelatedRecordsViewModel));
            }
        }
        /// <summary>
        /// Null until EditRelatedRecordsViewModel has been set.
        /// </summary>
        public ObservableCollection<RelatedRecordCellViewModel> RelatedRecords => EditRelatedRecordsViewModel?.RelatedRecords;
        /// <summary>
        /// Starts as true. Initialize hides the drawing selection when the page was opened with
        /// RelateFromDrawings set to true.
        /// </summary>
        public bool DrawingSelectionVisible
        {
            get => _drawingSelectionVisible;
            set
            {
                if (_drawingSelectionVisible == value) return;
                _drawingSelectionVisible = value;
                RaisePropertyChanged(nameof(DrawingSelectionVisible));
            }
        }
        /// <summary>
        /// Stays false in Create mode. In the edit modes the role service decides.
        /// </summary>
        public bool CanDelete
        {
            get => _canDelete;
            set
            {
                if (_canDelete == value) return;
                _canDelete = value;
                RaisePropertyChanged();
            }
        }
        #endregion Properties

        #region Commands
        /// <summary>
        /// Each command is created on first access and then cached in its backing field. Close goes
        /// through GoBack, so the unsaved-changes prompt applies to it.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(GoBack));
        public ICommand CompleteCommand => _completeCommand ?? (_completeCommand = new Command(async ()=> await SendIssue()));
        public ICommand SaveDraftCommand => _saveDraftCommand ?? (_saveDraftCommand = new Command(async () => await SaveIssueInState(IssueState.Draft)));
        /// <summary>
        /// The responsible-party and assign-to lists pass a comma-separated role filter from the
        /// issue settings to narrow the contacts shown. These two commands read _settings without a
        /// null check.
        /// </summary>
        public ICommand OpenResponsibleContactListCommand => _openResponsibleContactListCommand ?? (_openResponsibleContactListCommand = new Command(async () => await OpenList(SelectionListType.FromAssignment, SelectedResponsibleAssignment, _settings.ResponsiblePartyContactRoleFilter)));
        public ICommand OpenAssignToContactListCommand => _openAssignToContactListCommand ?? (_openAssignToContactListCommand = new Command(async () => await OpenList(SelectionListType.ToAssignment, SelectedToAssignment, _settings.AssignToContactRoleFlter)));
        public ICommand OpenCcSelectionCommand => _openCcSelectionCommand ?? (_openCcSelectionCommand = new Command(async () => await OpenCcSelection()));
        /// <summary>
        /// The document type list and the status code list both pass "ISSUE" as the list parameter,
        /// and the spec section list passes null.
        /// </summary>
        public ICommand OpenTypeListCommand => _openTypeListCommand ?? (_openTypeListCommand = new Command(async () => await OpenList(SelectionListType.DocumentType, SelectedDocumentType, "ISSUE")));
        /// <summary>
        /// Seeds a date only when none is set. ClearDateSelectedCommand below sets it back to null.
        /// </summary>
        public ICommand OpenDatePickerCommand => _openDatePickerCommand ?? (_openDatePickerCommand = new Command(OpenDatePicker));
        public ICommand ClearDateSelectedCommand => _clearDatePickerCommand ?? (_clearDatePickerCommand = new Command(ClearDatePickerValue));
        public ICommand OpenStatusCodeListCommand => _openStatusCodeListCommand ?? (_openStatusCodeListCommand = new Command(async () => await OpenList(SelectionListType.StatusCode, SelectedStatusCode, "ISSUE")));
        public ICommand OpenSpecSectionListCommand => _openSpecSectionListCommand ?? (_openSpecSectionListCommand = new Command(async () => await OpenList(SelectionListType.SpecSection, SelectedSpecSection, null)));
        /// <summary>
        /// Built as a Prism DelegateCommand, matching the type of its backing field, while the
        /// other commands use Xamarin.Forms Command.
        /// </summary>
        public ICommand OpenDescriptionRichEditorCommand => _openDescriptionRichEditorCommand ?? (_openDescriptionRichEditorCommand = new DelegateCommand(async () => await OpenRichTextEditor()));

        public ICommand DeleteIssueCommand => _deleteIssueCommand ?? (_deleteIssueCommand = new Command(async () => await DeleteIssue()));
        #endregion Commands

        #region Constructor
        /// <summary>
        /// Only forwards the navigation, event and logging services to the base class. The
        /// issue-specific services arrive later through the Unity-attributed properties.
        /// </summary>
        public CreateEditIssueViewModel(INavigationService navigationService, IIssueNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }
        #endregion Constructor
        /// <summary>
        /// Declared async void, so navigation does not wait for the awaited loads and the page can
        /// appear before its fields are filled. The steps depend on their order: settings must be
        /// loaded before InitProxyPriorityProperties and before the mode-specific defaults.
        /// Restored state is applied after the mode branch so that it overwrites loaded or
        /// defaulted values.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _listIsOpen = false;

            // Only the presence of the key matters; its value is not read.
            if (parameters.ContainsKey(NavParams.IsFullModal))
                IsModalPage = true;

            AttachmentListViewModel = new AttachmentListViewModel(AttachmentService, StateRestoreService, SyncManager, PageDialogService, RuntimePlatformService, TeamNavigationService, EventAggregator);

            var modeString = parameters.GetValue<string>("CreateEditMode");
            // The caller must pass a CreateEditMode member name. Enum.Parse throws on a null or
            // unknown name.
            Mode = (CreateEditMode)Enum.Parse(typeof(CreateEditMode), modeString);  
            _issueIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Issue);

            SetEnterpriseModuleNames(_issueIdentifier.EnterpriseId);

            // The converter turns the mode into a format string whose placeholder receives the
            // module's display name for issues.
            var converter = new CreateEditModeToTitleConverter();
            var titleFormat = (string)converter.Convert(Mode, null, null, null);
            Title = string.Format(titleFormat, ModuleNames.Issue);

            // The minimal-role check runs before the number-field visibility decision below, which
            // depends on it.
            UseMinimalModal = await RoleService.CheckIfUserHasMinimalIssueCreateRoleAsync(_issueIdentifier.ProjectId);
            Project = await ProjectService.GetProject(_issueIdentifier.ProjectId);
            _settings = await IssueService.GetIssueProjectSettings(_issueIdentifier.ProjectId);
            _projectSettings = await ProjectService.GetProjectSettings(_issueIdentifier.ProjectId);

            IsAutoNumber = !string.IsNullOrEmpty(_settings?.AutoNumberingType);

            if (IsAutoNumber || UseMinimalModal)
            {
                IsNumberFieldVisible = false;
            }

            // Copies the day counts and flags loaded above into the properties that
            // SetDueDateForPriority reads, so it must run before the Create branch computes the
            // first due date.
            InitProxyPriorityProperties();

            switch (Mode)
            {
                case CreateEditMode.Create:
                    // The order sets the responsible party more than once: first the current user,
                    // then any selection passed in the parameters, then the default for the user's
                    // document type. SetDueDateForPriority is called explicitly because the
                    // default Medium priority never passes through the SelectedPriority setter.
                    await SetDefaultResponsibleAssignment();
                    // Gives the related-records editor a usable identifier before the issue
                    // exists.
                    await InitializeRelatedDrawingsForCreate();
                    await UpdateIssueSelections(parameters);
                    AttachmentListViewModel.InitializeForCreate(_issueIdentifier.ProjectIdentifier, AttachmentEntityType.Issue);
                    await SetDefaultDocumentType();
                    SetDueDateForPriority();
                    break;
                case CreateEditMode.EditDraft:
                case CreateEditMode.Edit:
                    await PreloadFieldsForEdit();
                    break;
            }

            // Check if we need to auto navigate after create
            if (parameters.TryGetValue<bool>("ShouldAutoNavigate", out bool shouldAutoNav))
            {
                // Passed to SaveIssueAsync when the issue is saved.
                _shouldNavigateAfterCreate = shouldAutoNav;
            }

            if (parameters.TryGetValue("RelateFromDrawings", out bool drawingSelectionVisible))
            {
                // Hide if we pushed from related drawings
                DrawingSelectionVisible = !drawingSelectionVisible;
            }

            // Runs when the app is resuming after OnAppSuspending saved this screen's state.
            if (parameters.ShouldRestoreState())
            {
                await RestoreIssueState(parameters);
            }

            // The && stops the role check from running in Create mode, so a new issue can never
            // show delete.
            CanDelete = Mode != CreateEditMode.Create && await RoleService.CheckIfUserCanDelete(_issueIdentifier);


            // Starts a background pull of issues for this project.
            SyncManager.StartBackgroundPull<Issue>(true, _issueIdentifier.ProjectIdentifier);
        }

        /// <summary>
        /// Also declared async void. It handles returns from the selection modals, the participant
        /// modal and the rich-text editor.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A fresh navigation is fully handled by Initialize. Only a return from a pushed page
            // carries selection results.
            if (IsNewNavigation(parameters))
                return;

            // The modal has closed, so another list may be opened.
            _listIsOpen = false;
            await UpdateIssueSelections(parameters);
        }

        /// <summary>
        /// A new issue has no stored id yet, so a fresh client Guid with ItemId 0 identifies it.
        /// Both Load flags are passed as true, which in LoadRelatedDrawings' call order are the
        /// delete and add permissions.
        /// </summary>
        private async Task InitializeRelatedDrawingsForCreate()
        {
            var temporaryCreationIdentifier = new ProjectItemIdentifier
            {
                ProjectIdentifier = _issueIdentifier.ProjectIdentifier,
                ItemClientId = Guid.NewGuid(),
                ItemEntityType = WorkItemEntityType.Issue,
                ItemId = 0
            };

            await EditRelatedRecordsViewModel.Load(TeamNavigationService, temporaryCreationIdentifier, true, true);
        }

        /// <summary>
        /// Saves the current selections, participants, attachments and related records under the
        /// keys that RestoreIssueState reads back.
        /// </summary>
        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();

            // In edit modes the selections are written onto a separate Issue so that _originalIssue
            // keeps the loaded values.
            var original = _originalIssue;
            // In Create mode GenerateIssueFromSelections makes a new Issue itself, so only the
            // edit modes need the temporary instance.
            if (Mode != CreateEditMode.Create)
            {
                _originalIssue = new Issue();
            }
            var issue = GenerateIssueFromSelections();
            _originalIssue = original;
            // Null when the project had not finished loading, because GenerateIssueFromSelections
            // returns null without a project.
            if (issue != null)
            {
                StateRestoreService.SaveData("CreateEditIssueData", issue);
                StateRestoreService.SaveData("CreateEditIssueParticipantList", ParticipantList.ToList());
                AttachmentListViewModel.SaveState();
                EditRelatedRecordsViewModel.SaveState(StateRestoreService);

                Logger.Log($"[CreateEditIssue]: Saving data for state restoration: Issue = {issue}; Participants Count = {ParticipantList.Count}; Attachments count = {AttachmentListViewModel.Attachments.Count}");
            }
            else
            {
                Logger.Log("[CreateEditIssue]: Attempted to save state but Issue was null");
            }
        }

        /// <summary>
        /// Reads back the data OnAppSuspending stored under the same keys. A missing issue or
        /// participant list is tolerated: SetFieldsForIssue skips the issue fields and empties the
        /// participant list.
        /// </summary>
        private async Task RestoreIssueState(INavigationParameters parameters)
        {
            var issue = StateRestoreService.GetSavedStateData<Issue>("CreateEditIssueData");
            var participants = StateRestoreService.GetSavedStateData<List<Assignment>>("CreateEditIssueParticipantList");
            Logger.Log($"[CreateEditIssue]: Restoring data: Issue = {issue}; Participants Count = {participants?.Count}");

            await SetFieldsForIssue(issue, participants);

            AttachmentListViewModel.RestoreState();
            EditRelatedRecordsViewModel.RestoreState(StateRestoreService);
        }

        /// <summary>
        /// Loads the stored issue, its participants, sync errors, attachments and related records.
        /// When the issue cannot be found it leaves the screen through GoBackToDetail without
        /// marking a change.
        /// </summary>
        private async Task PreloadFieldsForEdit()
        {
            _originalIssue = await IssueService.GetExpandedIssueAsync(_issueIdentifier, CancellationToken.None);
            if (_originalIssue != null)
            {
                // Copies the stored client id into the identifier so that the number check and the
                // later commits refer to this issue.
                _issueIdentifier.ItemClientId = _originalIssue.ClientId;
                var participants = await IssueService.GetIssueParticipantAssignments(_issueIdentifier, CancellationToken.None);
                _originalParticipants = participants ?? new List<Assignment>();
                await SetFieldsForIssue(_originalIssue, _originalParticipants);

                var errors = await IssueService.GetSyncErrorsForIssue(_originalIssue.ClientId);
                // Sync errors are reported by member name. ParseErrors only maps the Number member
                // onto a field.
                if (errors != null && errors.Count > 0)
                {
                    HasError = true;
                    ParseErrors(errors);
                }

                // Attachments and related records are loaded only after the issue is found,
                // because their permission checks use the updated identifier.
                await LoadAttachments();
                await LoadRelatedDrawings();
            }
            else
            {
                await GoBackToDetail(false, null);
            }
        }

        /// <summary>
        /// Fills the form from an issue and its participants, used for editing and for state
        /// restoration. The to-assignment and document type are only overwritten when found, so
        /// their current values survive a failed lookup. Status code and spec section are assigned
        /// even when the lookup returns null.
        /// </summary>
        private async Task SetFieldsForIssue(Issue issue, List<Assignment> participants)
        {
            if (issue != null)
            {
                SelectedResponsibleAssignment = await AssignmentService.GetAssignment(issue.ResponsibleAssignmentId, issue.ResponsibleAssignmentType);
                var toAssignment = await AssignmentService.GetAssignment(issue.ToAssignmentId, issue.ToAssignmentType);
                if (toAssignment != null)
                {
                    SelectedToAssignment = toAssignment;
                }
                var docType = await ProjectService.GetDocumentTypeById(issue.DocumentTypeId);
                if (docType != null)
                {
                    SelectedDocumentType = docType;
                }
                var status = await ProjectService.GetStatusCodeById(issue.StatusCodeId);
                SelectedStatusCode = status;
                var spec = await ProjectService.GetSpecSectionById(issue.SpecSectionId);
                SelectedSpecSection = spec;
                TitleText = issue.Title;
                DescriptionRichText = new RichText { HtmlText = issue.DescriptionHtml, Text = issue.Description };
                ReferenceText = issue.Reference;
                DrawingReferenceText = issue.DrawingReference;
                // A hidden number field keeps NumberText empty, matching HasMadeEditChanges, which
                // ignores the number while the field is hidden.
                if (IsNumberFieldVisible)
                {
                    NumberText = issue.Number;
                }
                // Setting a non-Medium priority runs SetDueDateForPriority. Applying the stored
                // DueByDate afterwards lets the saved date win. When the issue has no due date,
                // the date computed from the priority remains.
                SelectedPriority = (Priority)issue.Priority;
                if (issue.DueByDate.HasValue)
                {
                    SelectedDueBy = issue.DueByDate.Value.DateTime;
                }
            }
            // Runs even when the issue is null, so a missing participant list leaves the
            // collection empty.
            ParticipantList.Clear();
            participants?.ForEach(x => ParticipantList.Add(x));
        }

        /// <summary>
        /// Copies the settings into the priority and due-date properties, leaving the defaults in
        /// place when either settings object failed to load.
        /// </summary>
        private void InitProxyPriorityProperties()
        {
            if (_settings != null)
            {
                DaysToRespondEnabled = _settings.DaysToRespondEnabled;
                DaysToRespond = _settings.DaysToRespond;
                LowPriorityDays = _settings.DaysToRespondLowPriority;
                MediumPriorityDays = _settings.DaysToRespondMediumPriority;
                HighPriorityDays = _settings.DaysToRespondHighPriority;
            }
            if (_projectSettings != null)
            {
                WorkDaysEnabled = _projectSettings.WorkDaysEnabled;
            }
        }

        /// <summary>
        /// Both image permissions are resolved before the attachment list is initialized for
        /// editing.
        /// </summary>
        private async Task LoadAttachments()
        {
            var attachmentArgs = new AttachmentListArgs
            {
                EntityIdentifier = _issueIdentifier,
                EntityType = AttachmentEntityType.Issue,
                HasAddPermission = await RoleService.CheckIfUserCanAddImagesAsync(_issueIdentifier),
                HasDeletePermission = await RoleService.CheckIfUserCanDeleteImagesAsync(_issueIdentifier)
            };

            await AttachmentListViewModel.InitializeForEdit(attachmentArgs, CancellationToken.None);
        }

        /// <summary>
        /// Checks the add and delete permissions for related records on the loaded issue, then
        /// loads them with those flags.
        /// </summary>
        private async Task LoadRelatedDrawings()
        {
            var canAdd = await RoleService.CheckIfUserCanAddRelatedRecord(_issueIdentifier);
            var canDelete = await RoleService.CheckIfUserCanDeleteRelatedRecord(_issueIdentifier);

            await EditRelatedRecordsViewModel.Load(TeamNavigationService, _issueIdentifier, canDelete, canAdd);
        }

        /// <summary>
        /// The else-if chain applies at most one picker result per navigation, checked in a fixed
        /// key order. The related-records editor is always given the parameters so it can pick up
        /// its own selection result.
        /// </summary>
        private async Task UpdateIssueSelections(INavigationParameters navParams)
        {
            if (navParams.TryGetValue("SelectedFromAssignment", out Assignment responsible))
            {
                SelectedResponsibleAssignment = responsible;
            }
            else if (navParams.TryGetValue("SelectedToAssignment", out Assignment assignTo))
            {
                SelectedToAssignment = assignTo;
            }
            else if (navParams.TryGetValue("SelectedParticipants", out List<Assignment> participants))
            {
                ParticipantList.Clear();
                ParticipantList.AddRange(participants);
            }
            else if (navParams.TryGetValue("SelectedDocumentType", out DocumentType docType))
            {
                SelectedDocumentType = docType;

                // Choosing a document type brings in that type's default responsible party. The
                // current party is kept when the type has no default or the settings are not
                // loaded.
                if (SelectedDocumentType != null && _settings != null)
                {
                    var defaultAssignment = await IssueService.GetDefaultResponsiblePartyForType(_settings.Id, SelectedDocumentType.Id);
                    SelectedResponsibleAssignment = defaultAssignment ?? SelectedResponsibleAssignment;
                }
            }
            else if (navParams.TryGetValue("SelectedStatusCode", out StatusCode status))
            {
                SelectedStatusCode = status;
            }
            else if (navParams.TryGetValue("SelectedSpecSection", out SpecSection spec))
            {
                SelectedSpecSection = spec;
            }
            else if (navParams.TryGetValue("DescriptionRichTextString", out RichText richText))
            {
                // An editor result whose HtmlText is null clears the description to null rather
                // than storing an empty RichText.
                DescriptionRichText = richText.HtmlText != null ? richText : null;
            }

            EditRelatedRecordsViewModel.HandleSelectionResult(navParams);
        }

        /// <summary>
        /// Makes the current user the default responsible party when the user's project role is
        /// unknown, when there is no role filter, or when the comma-separated filter lists the role
        /// id. For example, filter "4,7" with role 7 matches, while role 5 leaves
        /// _defaultResponsible as it was, normally null.
        /// </summary>
        private async Task SetDefaultResponsibleAssignment()
        {
            if (Project?.CurrentUserProjectRoleId == null 
                || string.IsNullOrEmpty(_settings?.ResponsiblePartyContactRoleFilter)
                || _settings.ResponsiblePartyContactRoleFilter.Split(',').Contains(Project.CurrentUserProjectRoleId.ToString()))
            {
                // swith to contact view
                var contact = await ProjectService.GetCurrentUserContactProfile();
                // Built from the current user's contact profile as a User-type assignment.
                _defaultResponsible = new Assignment
                {
                    AssignmentId = contact.GlobalUserId,
                    AssignmentType = Models.Enums.AssignmentType.User,
                    Name = contact.Name
                };
            }

            SelectedResponsibleAssignment = _defaultResponsible;
        }

        /// <summary>
        /// When the user has a default document type, it is selected and locked, and its default
        /// responsible party, if any, replaces the one set earlier. Without a default type, minimal
        /// mode leaves the picker editable but makes a type required.
        /// </summary>
        private async Task SetDefaultDocumentType()
        {
            DocumentType docType = await IssueService.GetDefaultDocumentTypeForUser(_issueIdentifier.ProjectId);
            if (docType != null)
            {
                SelectedDocumentType = docType;
                IsDocumentTypeReadOnly = true;
                Assignment defaultAssignment = await IssueService.GetDefaultResponsiblePartyForType(_settings.Id, SelectedDocumentType.Id);
                if (defaultAssignment != null)
                {
                    SelectedResponsibleAssignment = defaultAssignment;
                    CanSelectResponsibleContact = _settings.CanChangeResponsibleWithDefault;
                }
            }
            else if (UseMinimalModal)
            {
                IsDocumentTypeReadOnly = false;
                IsDocumentTypeRequired = true;
            }
        }

        #region Proxy Due Date methods
        /// <summary>
        /// Sets the due date from the selected priority. For example, Medium with
        /// MediumPriorityDays null and DaysToRespond 5 gives the current time plus 5 days. With
        /// work days enabled, the helper first turns those 5 days into a calendar-day count
        /// starting from today's weekday.
        /// </summary>
        private void SetDueDateForPriority()
        {
            if (!DaysToRespondEnabled) return;

            if (TryGetDaysToComplete(out var daysToComplete))
            {
                var totalDays = WorkDaysEnabled ? WorkDayCalculationsHelper.GetTotalDays(_projectSettings, (int)TimeProvider.Current.Today.DayOfWeek, daysToComplete) : daysToComplete;
                // Adds the days to the current time, so the result keeps the current time of day.
                SelectedDueBy = TimeProvider.Current.Now.AddDays(totalDays);
            }
        }

        /// <summary>
        /// The count for the selected priority wins over DaysToRespond. When both are null, or the
        /// priority is not Low, Medium or High, it returns false with 0 and the due date is left
        /// unchanged.
        /// </summary>
        private bool TryGetDaysToComplete(out int daysToComplete)
        {
            daysToComplete = 0;
            switch (SelectedPriority)
            {
                case Priority.Low:
                    if (LowPriorityDays != null || DaysToRespond != null)
                    {
                        daysToComplete = LowPriorityDays != null ? LowPriorityDays.Value : DaysToRespond.Value;
                        return true;
                    }
                    break;
                case Priority.Medium:
                    if (MediumPriorityDays != null || DaysToRespond != null)
                    {
                        daysToComplete = MediumPriorityDays != null ? MediumPriorityDays.Value : DaysToRespond.Value;
                        return true;
                    }
                    break;
                case Priority.High:
                    if (HighPriorityDays != null || DaysToRespond != null)
                    {
                        daysToComplete = HighPriorityDays != null ? HighPriorityDays.Value : DaysToRespond.Value;
                        return true;
                    }
                    break;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The editor returns its result under "DescriptionRichTextString", the key
        /// UpdateIssueSelections looks for.
        /// </summary>
        private async Task OpenRichTextEditor()
        {
            await TeamNavigationService.PushRichTextEditor(DescriptionRichText?.HtmlText, "DescriptionRichTextString", false);
        }

        /// <summary>
        /// Does nothing while another list is open. The current selection is sent as a one-item
        /// list and may be null. The result comes back through OnNavigatedTo under a key matching
        /// the list type.
        /// </summary>
        private async Task OpenList(SelectionListType listType, object currentSelection, object listParam)
        {
            if (!_listIsOpen)
            {
                _listIsOpen = true;

                var currentlySelectedItems = new List<object> { currentSelection };
                await TeamNavigationService.PushSelectionListModal(_issueIdentifier.ProjectIdentifier, listType, currentlySelectedItems, null, false, listParam);
            }
        }

        /// <summary>
        /// Sends a copy of the participants to the modal. The modal returns the new set under
        /// "SelectedParticipants", which replaces ParticipantList.
        /// </summary>
        private async Task OpenCcSelection()
        {
            if (!_listIsOpen)
            {
                _listIsOpen = true;
                await TeamNavigationService.PushParticipantListModal(_issueIdentifier.ProjectIdentifier, ParticipantList.ToList(), FieldLocalization.CC, "SelectedParticipants");
            }
        }

        /// <summary>
        /// Seeds an empty date with the current time plus the settings' DaysToRespond when enabled,
        /// or with the current time otherwise. Priority-specific counts and work days are not
        /// applied here.
        /// </summary>
        private void OpenDatePicker()
        {
            if (!SelectedDueBy.HasValue)
            {
                SelectedDueBy = _settings != null && _settings.DaysToRespondEnabled && _settings.DaysToRespond.HasValue ? TimeProvider.Current.Now.AddDays(_settings.DaysToRespond.Value) : TimeProvider.Current.Now;
            }
        }

        private void ClearDatePickerValue()
        {
            SelectedDueBy = null;
        }

        #region Attempt to send
        /// <summary>
        /// Create saves as Opened, Edit keeps the loaded issue's state, and EditDraft sends the
        /// draft through its own service call. The telemetry calls use _originalIssue, so in Create
        /// mode they are skipped.
        /// </summary>
        private async Task SendIssue()
        {
            _originalIssue?.AddTelemetryEvent("ItemDetail", IssueConstants.SendingIssue);
            switch (Mode)
            {
                case CreateEditMode.Create:
                    await SaveIssueInState(IssueState.Opened);
                    break;
                case CreateEditMode.Edit:
                    await SaveIssueInState(_originalIssue.State);
                    break;
                case CreateEditMode.EditDraft:
                    await SendDraftIssue();
                    break;
            }
            _originalIssue?.AddTelemetryEvent("ItemDetail", IssueConstants.SentIssue);
        }

        /// <summary>
        /// Does nothing beyond showing error texts when validation fails, so the screen stays open.
        /// On success the issue is saved first, then its client id is copied into the identifier,
        /// and then attachments and related records are committed against that client id before
        /// navigating back with the change flag.
        /// </summary>
        private async Task SaveIssueInState(IssueState state)
        {
            var isValid = await ValidateIssue();

            if (isValid)
            {
                var issue = GenerateIssueFromSelections();
                await IssueService.SaveIssueAsync(issue, ParticipantList.ToList(), state, _shouldNavigateAfterCreate);
                _issueIdentifier.ItemClientId = issue.ClientId;
                await AttachmentListViewModel.Commit(issue.ClientId);
                await EditRelatedRecordsViewModel.Commit(_issueIdentifier);
                await GoBackToDetail(true, issue);
            }
        }

        /// <summary>
        /// Like SaveIssueInState, but the draft goes through SendDraftIssue and related records are
        /// committed with an identifier built from the issue itself.
        /// </summary>
        private async Task SendDraftIssue()
        {
            var isValid = await ValidateIssue();

            if (isValid)
            {
                var issue = GenerateIssueFromSelections();
                await IssueService.SendDraftIssue(issue, ParticipantList.ToList());
                await AttachmentListViewModel.Commit(issue.ClientId);
                await EditRelatedRecordsViewModel.Commit(new ProjectItemIdentifier(issue));
                await GoBackToDetail(true, issue);
            }
        }

        /// <summary>
        /// Clears every error text first, so errors from an earlier attempt disappear. It then runs
        /// every check rather than stopping at the first, so all failures show together.
        /// </summary>
        private async Task<bool> ValidateIssue()
        {
            var valid = true;
            ResponsibleErrorText = string.Empty;
            NumberErrorText = string.Empty;
            TitleErrorText = string.Empty;
            DocumentTypeErrorText = string.Empty;

            if (SelectedResponsibleAssignment == null)
            {
                valid = false;
                ResponsibleErrorText = IssueLocalization.ResponsiblePartyRequired;
            }

            // The number is only validated when the user can see and must type it. The uniqueness
            // check calls the service only for a non-blank number, passing this issue's client id.
            if (!IsAutoNumber && !UseMinimalModal)
            {
                if (string.IsNullOrWhiteSpace(NumberText))
                {
                    valid = false;
                    NumberErrorText = IssueLocalization.NumberIsRequired;
                }
                else
                {
                    var isNumberInUse = await IssueService.CheckIfIssueNumberExists(NumberText, _issueIdentifier.ProjectId, _issueIdentifier.ItemClientId);
                    if (isNumberInUse)
                    {
                        valid = false;
                        NumberErrorText = IssueLocalization.NumberAlreadyInUse;
                    }
                }
            }

            if (IsDocumentTypeRequired && SelectedDocumentType == null)
            {
                valid = false;
                DocumentTypeErrorText = FieldLocalization.DocumentType_RequiredError;
            }

            if (string.IsNullOrWhiteSpace(TitleText))
            {
                valid = false;
                TitleErrorText = IssueLocalization.TitleRequired;
            }

            return valid;
        }

        /// <summary>
        /// Only errors for the "Number" member are shown; errors for other members are ignored.
        /// </summary>
        private void ParseErrors(List<TeamError> errors)
        {
            if (errors == null)
                return;

            foreach (var error in errors)
            {
                switch(error.MemberName)
                {
                    case "Number":
                        NumberErrorText = error.Message;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null until Project has loaded. Outside Create mode it writes onto _originalIssue
        /// itself, which is why OnAppSuspending swaps in a temporary instance first.
        /// </summary>
        private Issue GenerateIssueFromSelections()
        {
            if (Project == null)
                return null;

            var issue = Mode == CreateEditMode.Create ? new Issue() :_originalIssue;

            issue.EnterpriseId = _issueIdentifier.EnterpriseId;
            issue.CompanyId = Project.CompanyId;
            issue.BusinessUnitId = _issueIdentifier.BusinessUnitId;
            issue.ProjectId = _issueIdentifier.ProjectId;
            issue.ResponsibleAssignmentId = SelectedResponsibleAssignment?.AssignmentId;
            // With no responsible party selected, the issue keeps its existing responsible type. A
            // missing to-assignment defaults its type to User.
            issue.ResponsibleAssignmentType = SelectedResponsibleAssignment?.AssignmentType ?? issue.ResponsibleAssignmentType;
            issue.ToAssignmentId = SelectedToAssignment?.AssignmentId;
            issue.ToAssignmentType = SelectedToAssignment?.AssignmentType ?? AssignmentType.User;
            issue.DocumentTypeId = SelectedDocumentType?.Id;
            issue.StatusCodeId = (int?)SelectedStatusCode?.Id;
            issue.SpecSectionId = SelectedSpecSection?.Id;
            issue.DrawingReference = DrawingReferenceText;
            issue.Title = TitleText;
            issue.Description = DescriptionRichText?.Text;
            issue.DescriptionHtml = DescriptionRichText?.HtmlText;
            issue.DueByDate = SelectedDueBy;
            issue.Priority = (short)SelectedPriority;
            issue.Reference = ReferenceText;

            // Auto-numbered issues keep whatever Number they already carry.
            if (!IsAutoNumber)
            {
                issue.Number = NumberText;
            }

            return issue;
        }

        /// <summary>
        /// Used in Create mode to decide whether leaving needs a prompt. It compares each field
        /// with the value Initialize would have set by default: the default responsible party,
        /// Medium priority and the computed due date.
        /// </summary>
        private bool HasMadeChanges()
        {
            bool dueBy;
            var dayOverride = _settings?.DaysToRespondMediumPriority;
            // When days-to-respond is enabled and a Medium or general day count exists, any due
            // date other than the current date plus that count counts as a change. For example,
            // with DaysToRespond 5 and no Medium override, only today plus 5 days counts as
            // unchanged.
            if (_settings != null && _settings.DaysToRespondEnabled && (dayOverride != null || _settings.DaysToRespond != null))
            {
                //Check if we've changed the original - Medium priority 
                var adjustedDays = dayOverride != null && dayOverride.Value > 0 ? dayOverride.Value : _settings.DaysToRespond ?? 0;
                var calculatedDueBy = TimeProvider.Current.Now.AddDays(adjustedDays).Date;
                dueBy = SelectedDueBy?.Date != calculatedDueBy;
            }
            else
            {
                // Without an automatic due date, any due date at all counts as a change.
                dueBy = SelectedDueBy != null;
            }

            // Compares both the id and the type, so a different party with the same id still
            // counts as a change.
            var responsible = SelectedResponsibleAssignment?.AssignmentId != _defaultResponsible?.AssignmentId || SelectedResponsibleAssignment?.AssignmentType != _defaultResponsible?.AssignmentType;
            var participant = SelectedToAssignment != null || ParticipantList.Count > 0;
            var setFields = SelectedDocumentType != null || !string.IsNullOrWhiteSpace(TitleText) || DescriptionRichText != null || !string.IsNullOrWhiteSpace(NumberText);
            var setOther = dueBy || SelectedPriority != Priority.Medium;
            var setOptionals = SelectedStatusCode != null || !string.IsNullOrWhiteSpace(ReferenceText) || SelectedSpecSection != null || !string.IsNullOrWhiteSpace(DrawingReferenceText);
            var attachments = AttachmentListViewModel.HasChanges;
            var relatedRecords = EditRelatedRecordsViewModel.HasChanges;

            return responsible || participant || setFields || setOther || setOptionals || attachments || relatedRecords;
        }

        /// <summary>
        /// Used in the edit modes. Each selection is compared with _originalIssue, and the
        /// participants with _originalParticipants.
        /// </summary>
        private bool HasMadeEditChanges()
        {
            if (_originalIssue == null) return false;

            var responsible = SelectedResponsibleAssignment?.AssignmentId != _originalIssue.ResponsibleAssignmentId || SelectedResponsibleAssignment?.AssignmentType != _originalIssue.ResponsibleAssignmentType;
            // The to-assignment type is only compared when a to-assignment is selected.
            var assignTo = SelectedToAssignment?.AssignmentId != _originalIssue.ToAssignmentId || (SelectedToAssignment != null && SelectedToAssignment?.AssignmentType != _originalIssue.ToAssignmentType);
            // Same count but different members also counts as a change. For example, original
            // participants A and B against current A and C gives equal counts, but C has no
            // id-and-type match, so the result is true.
            var participants = ParticipantList.Count != _originalParticipants.Count || ParticipantList.Any(x => _originalParticipants.All(y => y.AssignmentId != x.AssignmentId || y.AssignmentType != x.AssignmentType));
            var number = IsNumberFieldVisible && NumberText != _originalIssue.Number;

            var setProperties = SelectedDocumentType?.Id != _originalIssue.DocumentTypeId
                || SelectedStatusCode?.Id != _originalIssue.StatusCodeId
                || SelectedSpecSection?.Id != _originalIssue.SpecSectionId;

            // Due dates are compared by date only, so a change in time of day alone is not
            // reported.
            var allAreEqual = TitleText == _originalIssue.Title && DescriptionRichText?.HtmlText == _originalIssue.DescriptionHtml
                && (short)SelectedPriority == _originalIssue.Priority
                && SelectedDueBy?.Date == _originalIssue.DueByDate?.Date
                && ReferenceText == _originalIssue.Reference 
                && DrawingReferenceText == _originalIssue.DrawingReference;

            var attachments = AttachmentListViewModel.HasChanges;

            var relatedRecords = EditRelatedRecordsViewModel.HasChanges;

            return responsible || assignTo || participants || number || setProperties || !allAreEqual || attachments || relatedRecords;
        }
        #endregion Attempt To Send

        #region Back Navigation
        /// <summary>
        /// CanNavigate blocks re-entry while the dialog is open. The action starts as Discard, so
        /// with no changes it goes straight back. Cancelling or dismissing the sheet returns a
        /// value that matches no branch, so the screen stays and CanNavigate is restored.
        /// </summary>
        protected override async void GoBack()
        {
            if (CanNavigate)
            {
                CanNavigate = false;
                var action = FieldLocalization.Discard;
                switch (Mode)
                {
                    case CreateEditMode.Create:
                        if (HasMadeChanges())
                        {
                            action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null,
                                FieldLocalization.Save_Draft, FieldLocalization.Send, FieldLocalization.Discard);
                        }
                        break;
                    case CreateEditMode.EditDraft:
                    case CreateEditMode.Edit:
                        if (HasMadeEditChanges())
                        {
                            action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null,
                                FieldLocalization.Save, FieldLocalization.Dont_Save);
                        }
                        break;
                }
                if (action == FieldLocalization.Send)
                {
                    await SaveIssueInState(IssueState.Opened);
                }
                else if (action == FieldLocalization.Save_Draft)
                {
                    await SaveIssueInState(IssueState.Draft);
                }
                else if (action == FieldLocalization.Save)
                {
                    // Saving from the prompt keeps the loaded issue's state, the same as the Edit
                    // path of SendIssue.
                    await SaveIssueInState(_originalIssue.State);
                }
                else if (action == FieldLocalization.Dont_Save || action == FieldLocalization.Discard)
                {
                    await GoBackToDetail(false, null);
                }

                // Also reached after a save that failed validation, so the user can try again.
                CanNavigate = true;
            }
        }

        /// <summary>
        /// Pops the page on master-detail platforms or in Create mode, and pops modal pages too.
        /// Otherwise it pushes the issue carousel page for this issue.
        /// </summary>
        private async Task GoBackToDetail(bool changed, Issue issue)
        {
            var navParams = new NavigationParameters();

            if (changed)
            {
                navParams.Add("IssueChanged", true);
            }
            if (RuntimePlatformService.ShouldUseMasterDetailPage() || Mode == CreateEditMode.Create)
            {
                // For a newly created issue the parameters are replaced with only
                // CreatedItemIdentifier, so the IssueChanged flag is not sent in that case.
                if (Mode == CreateEditMode.Create && issue != null)
                {
                    var identifier = new ProjectItemIdentifier(issue);
                    navParams = new NavigationParameters { { "CreatedItemIdentifier", identifier } };
                }
                await TeamNavigationService.Pop(navParams);
            }
            else if (IsModalPage)
            {
                await TeamNavigationService.Pop(navParams);
            }
            else
            {
                await TeamNavigationService.PushIssueCarouselPage(_issueIdentifier, null, true);
            }
        }
        #endregion Back Navigation

        /// <summary>
        /// Deletes only after the user confirms.
        /// </summary>
        private async Task DeleteIssue()
        {
            if (await PageDialogService.DisplayAlertAsync(string.Empty, IssueLocalization.DeleteIssueConfirmation, FieldLocalization.Delete, FieldLocalization.Cancel))
            {
                _originalIssue?.AddTelemetryEvent("ItemDetail", IssueConstants.DeletingIssue);
                // ConfigureAwait(false) lets the rest run off the UI thread, so the page pop is
                // sent to the main thread. The deleted issue's client id is returned under
                // "IssueDeleted".
                await IssueService.MarkIssueForDeletion(_originalIssue).ConfigureAwait(false);
                _originalIssue?.AddTelemetryEvent("ItemDetail", IssueConstants.DeletedIssue);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await TeamNavigationService.Pop(new NavigationParameters { { "IssueDeleted", _issueIdentifier.ItemClientId } });
                });
            }
        }

        /// <summary>
        /// Set from the "ShouldAutoNavigate" parameter and forwarded to SaveIssueAsync.
        /// </summary>
        private bool _shouldNavigateAfterCreate = false;
        private bool _hasError = false;

        public Task<bool> CanDeepLinkNavigateAsync()
        {
            return Task.FromResult(false);
        }
        private bool _canSelectResponsibleContact = true;
        /// <summary>
        /// Medium is the baseline that HasMadeChanges treats as unchanged, and Initialize computes
        /// the first due date for it.
        /// </summary>
        private Priority _selectedPriority = Priority.Medium;
        private bool _drawingSelectionVisible = true;
        private string _documentTypeErrorText = string.Empty;
        /// <summary>
        /// Starts as visible. Initialize hides the field for auto-numbered or minimal-mode issues.
        /// </summary>
        private bool _isNumberFieldVisible = true;
        private string _numberErrorText = string.Empty;
        private string _titleErrorText = string.Empty;
        private RichText _descriptionRichText = null;

        private Assignment _selectedToAssignment;
        private StatusCode _selectedStatusCode;
        #region main setting

        private IProjectService _projectService;
        private IIssueService _issueService;
        private IIssueRoleService _roleService;
        private IAttachmentService _attachmentService;
        private IAssignmentService _assignmentService;
        private CreateEditMode _mode;
        private string _title;
        private bool _useMinimalModal;
        private Project _project;
        private Assignment _selectedResponsibleAssignment;
        private string _responsibleErrorText;
        private DocumentType _selectedDocumentType;
        private bool _isDocumentTypeReadOnly;
        private bool _isDocumentTypeRequired;
        private string _numberText;
        private bool _isAutoNumber;
        private string _titleText;
        private Prism.Commands.DelegateCommand _openDescriptionRichEditorCommand;
        private string _drawingReferenceText;
        #region numbers
        private int? _lowPriorityDays;
        private int? _mediumPriorityDays;
        private int? _highPriorityDays;
        private int? _daysToRespond;
        #endregion numbers
        private bool _daysToRespondEnabled;
        private bool _workDaysEnabled;
        private DateTime? _selectedDueBy;
        private string _referenceText;
        private SpecSection _selectedSpecSection;
        private AttachmentListViewModel _attachmentListViewModel;
        private EditRelatedRecordsViewModel _editRelatedRecordsViewModel;
        private bool _canDelete;
        private ICommand _closeCommand;
        private ICommand _completeCommand;
        private ICommand _saveDraftCommand;
        private ICommand _openResponsibleContactListCommand;
        private ICommand _openAssignToContactListCommand;
        private ICommand _openCcSelectionCommand;
        private ICommand _openTypeListCommand;
        private ICommand _openDatePickerCommand;
        private ICommand _clearDatePickerCommand;
        private ICommand _openStatusCodeListCommand;
        private ICommand _openSpecSectionListCommand;
        private ICommand _deleteIssueCommand;
        #endregion main setting
    }
}
