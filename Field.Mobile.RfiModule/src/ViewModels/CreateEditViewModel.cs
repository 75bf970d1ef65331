/*
 * Drives the form for creating a new RFI, editing an existing one, or finishing and sending a
 * draft. Initialize loads the user's roles, the project, the RFI settings and the project
 * settings, picks a mode from the navigation parameters, then builds a blank form or loads a
 * stored RFI, and can then overlay form state saved when the app was suspended. Picker modals
 * (contacts, type, status code, spec section, CC list, rich text editor) hand their result back
 * through OnNavigatedTo, where UpdateRfiSelections copies it into the bound properties. Saving
 * validates the fields, copies the form into a new or existing Rfi, stores it through the RFI
 * service, commits attachment and related-record changes against the RFI's client id, and then
 * navigates away. Due dates come from the selected priority and the day counts in the RFI
 * settings, with an optional work-day adjustment.
 */
using AutoMapper;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Extensions;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using AttachmentEntityType = Field.DTOs.AttachmentEntityType;
using WorkItemEntityType = Field.DTOs.Enums.WorkItemEntityType;
using Device = Xamarin.Forms.Device;
using TimeProvider = Field.Mobile.Common.Helpers.TimeProvider;

namespace Field.Mobile.RfiModule.ViewModels
{
	/// <summary>
	/// Members marked [Dependency] are filled in by Unity property injection after the constructor
	/// runs, so they can be used from Initialize onward but not inside the constructor. Each
	/// property setter in this class compares first and returns early, so assigning the value it
	/// already holds raises no PropertyChanged.
	/// </summary>
	public class CreateEditViewModel : BaseNavigationAwareViewModel<IRfiNavigationService>, IConfirmDeepLinkNavigationAsync
	{
		private IProjectService _projectService;
		[Dependency]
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

		private IRfiService _rfiService;
		[Dependency]
		public IRfiService RfiService
		{
			get => _rfiService;
			set
			{
				if (Equals(_rfiService, value)) return;
				_rfiService = value;
				RaisePropertyChanged(nameof(RfiService));
			}
		}

		private IAttachmentService _attachmentService;
		[Dependency]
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

		private IRfiRoleService _roleService;
		[Dependency]
		public IRfiRoleService RoleService
		{
			get => _roleService;
			set
			{
				if (Equals(_roleService, value)) return;
				_roleService = value;
				RaisePropertyChanged(nameof(RoleService));
			}
		}

		private IAssignmentService _assignmentService;
		[Dependency]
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

		private IHostedModuleService _hostedModuleService;
		[Dependency]
		public IHostedModuleService HostedModuleService
		{
			get => _hostedModuleService;
			set
			{
				if (Equals(_hostedModuleService, value)) return;
				_hostedModuleService = value;
				RaisePropertyChanged(nameof(HostedModuleService));
			}
		}

		/// <summary>
		/// Loaded in Initialize. While it is null, CreateRfi and CreateUpdatedRfi return null.
		/// </summary>
		private Project _project;
		public Project Project
		{
			get => _project;
			private set
			{
				if (Equals(_project, value)) return;
				_project = value;
				RaisePropertyChanged(nameof(Project));
			}
		}

		/// <summary>
		/// Set only on the create paths of SaveRfiInState and SendDraftRfi. GoBackToDetail checks
		/// it and, when it is set, passes the created item's identifier back to the previous page.
		/// </summary>
		private Rfi _rfi;
		public Rfi Rfi
		{
			get => _rfi;
			private set
			{
				if (Equals(_rfi, value)) return;
				_rfi = value;
				RaisePropertyChanged(nameof(Rfi));
			}
		}

		/// <summary>
		/// Built in Initialize rather than injected, because it needs services held by the base
		/// view model. It must exist before BuildNewRfi, PreloadFieldsForEdit or RestoreRfiState
		/// use it.
		/// </summary>
		private AttachmentListViewModel _attachmentListViewModel;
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

		private EditRelatedRecordsViewModel _editRelatedRecordsViewModel;
		[Dependency]
		public EditRelatedRecordsViewModel EditRelatedRecordsViewModel
		{
			get => _editRelatedRecordsViewModel;
			set
			{
				if (Equals(_editRelatedRecordsViewModel, value)) return;
				_editRelatedRecordsViewModel = value;
				// RelatedRecords is read through this view model, so swapping the instance also
				// notifies bindings on RelatedRecords.
				RaisePropertyChanged(nameof(RelatedRecords));
				RaisePropertyChanged(nameof(EditRelatedRecordsViewModel));
			}
		}
		/// <summary>
		/// Stays null until the injected EditRelatedRecordsViewModel is set.
		/// </summary>
		public ObservableCollection<RelatedRecordCellViewModel> RelatedRecords => EditRelatedRecordsViewModel?.RelatedRecords;

		/// <summary>
		/// Set from a role check in Initialize. When true, the number field is hidden, and if the
		/// user has no default document type, the document type becomes required.
		/// </summary>
		private bool _useMinimalModal;
		public bool UseMinimalModal
		{
			get => _useMinimalModal;
			private set
			{
				if (_useMinimalModal == value) return;
				_useMinimalModal = value;
				RaisePropertyChanged(nameof(UseMinimalModal));
			}
		}

		private string _projectName;
		public string ProjectName
		{
			get => _projectName;
			private set
			{
				if (string.Equals(_projectName, value, StringComparison.Ordinal)) return;
				_projectName = value;
				RaisePropertyChanged(nameof(ProjectName));
			}
		}

		/// <summary>
		/// This error text and the other *ErrorText / Is*ErrorVisible pairs are set by the
		/// validation methods as the user types or saves, and by ParseErrors for sync errors
		/// already stored against an RFI being edited.
		/// </summary>
		private string _subjectErrorText = string.Empty;
		public string SubjectErrorText
		{
			get => _subjectErrorText;
			set
			{
				if (string.Equals(_subjectErrorText, value, StringComparison.Ordinal)) return;
				_subjectErrorText = value;
				RaisePropertyChanged(nameof(SubjectErrorText));
			}
		}

		private string _sendToErrorText = string.Empty;
		public string SendToErrorText
		{
			get => _sendToErrorText;
			set
			{
				if (string.Equals(_sendToErrorText, value, StringComparison.Ordinal)) return;
				_sendToErrorText = value;
				RaisePropertyChanged(nameof(SendToErrorText));
			}
		}

		private string _fromErrorText = string.Empty;
		public string FromErrorText
		{
			get => _fromErrorText;
			set
			{
				if (string.Equals(_fromErrorText, value, StringComparison.Ordinal)) return;
				_fromErrorText = value;
				RaisePropertyChanged(nameof(FromErrorText));
			}
		}

		private string _numberErrorText = string.Empty;
		public string NumberErrorText
		{
			get => _numberErrorText;
			set
			{
				if (string.Equals(_numberErrorText, value, StringComparison.Ordinal)) return;
				_numberErrorText = value;
				RaisePropertyChanged(nameof(NumberErrorText));
			}
		}

		private string _participantErrorText = string.Empty;
		public string ParticipantErrorText
		{
			get => _participantErrorText;
			set
			{
				if (string.Equals(_participantErrorText, value, StringComparison.Ordinal)) return;
				_participantErrorText = value;
				RaisePropertyChanged(nameof(ParticipantErrorText));
			}
		}

		private string _navTitle;
		public string NavigationTitle
		{
			get => _navTitle;
			set
			{
				if (string.Equals(_navTitle, value, StringComparison.Ordinal)) return;
				_navTitle = value;
				RaisePropertyChanged(nameof(NavigationTitle));
			}
		}

		/// <summary>
		/// Starts true and is turned off in Initialize when auto numbering is set or the minimal
		/// modal is in use. While it is false, the stored number is neither loaded into NumberText
		/// nor written back on update.
		/// </summary>
		private bool _numberFieldVisible = true;
		public bool IsNumberFieldVisible
		{
			get => _numberFieldVisible;
			set
			{
				if (_numberFieldVisible == value) return;
				_numberFieldVisible = value;
				RaisePropertyChanged(nameof(IsNumberFieldVisible));
			}
		}

		private bool _numberErrorVisible;
		public bool IsNumberErrorVisible
		{
			get => _numberErrorVisible;
			private set
			{
				if (_numberErrorVisible == value) return;
				_numberErrorVisible = value;
				RaisePropertyChanged(nameof(IsNumberErrorVisible));
			}
		}

		private bool _subjectErrorVisible;
		public bool IsSubjectErrorVisible
		{
			get => _subjectErrorVisible;
			private set
			{
				if (_subjectErrorVisible == value) return;
				_subjectErrorVisible = value;
				RaisePropertyChanged(nameof(IsSubjectErrorVisible));
			}
		}

		private bool _sendToErrorVisible;
		public bool IsSendToErrorVisible
		{
			get => _sendToErrorVisible;
			private set
			{
				if (_sendToErrorVisible == value) return;
				_sendToErrorVisible = value;
				RaisePropertyChanged(nameof(IsSendToErrorVisible));
			}
		}

		private bool _fromErrorVisible;
		public bool IsFromErrorVisible
		{
			get => _fromErrorVisible;
			private set
			{
				if (_fromErrorVisible == value) return;
				_fromErrorVisible = value;
				RaisePropertyChanged(nameof(IsFromErrorVisible));
			}
		}

		private bool _participantErrorVisible;
		public bool IsParticipantErrorVisible
		{
			get => _participantErrorVisible;
			private set
			{
				if (_participantErrorVisible == value) return;
				_participantErrorVisible = value;
				RaisePropertyChanged(nameof(IsParticipantErrorVisible));
			}
		}

		/// <summary>
		/// HasSelectedTo is computed from this property, so it is notified here as well.
		/// </summary>
		private Assignment _selectedToAssignment;
		public Assignment SelectedToAssignment
		{
			get => _selectedToAssignment;
			set
			{
				if (Equals(_selectedToAssignment, value)) return;
				_selectedToAssignment = value;
				RaisePropertyChanged(nameof(HasSelectedTo));
				RaisePropertyChanged(nameof(SelectedToAssignment));
			}
		}

		/// <summary>
		/// Turned off when a default To assignment is applied and the settings say it cannot be
		/// changed.
		/// </summary>
		private bool _canSelectToContact = true;
		public bool CanSelectToContact
		{
			get => _canSelectToContact;
			set
			{
				if (_canSelectToContact == value) return;
				_canSelectToContact = value;
				RaisePropertyChanged(nameof(CanSelectToContact));
			}
		}

		/// <summary>
		/// HasSelectedFrom is computed from this property, so it is notified here as well.
		/// </summary>
		private Assignment _selectedFromAssignment;
		public Assignment SelectedFromAssignment
		{
			get => _selectedFromAssignment;
			set
			{
				if (Equals(_selectedFromAssignment, value)) return;
				_selectedFromAssignment = value;
				RaisePropertyChanged(nameof(HasSelectedFrom));
				RaisePropertyChanged(nameof(SelectedFromAssignment));
			}
		}

		private DocumentType _selectedDocumentType;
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
		/// Set to true when the user has a default document type, which SetDefaultDocumentType then
		/// applies and locks.
		/// </summary>
		private bool _isDocumentTypeReadOnly;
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

		private string _documentTypeError = string.Empty;
		public string DocumentTypeErrorText
		{
			get => _documentTypeError;
			set
			{
				if (string.Equals(_documentTypeError, value, StringComparison.Ordinal)) return;
				_documentTypeError = value;
				RaisePropertyChanged(nameof(DocumentTypeErrorText));
			}
		}

		/// <summary>
		/// Read only by ValidateDocumentType. It is set only for minimal-modal users who have no
		/// default document type.
		/// </summary>
		private bool _isDocumentTypeRequired;
		public bool IsDocumentTypeRequired
		{
			get => _isDocumentTypeRequired;
			set
			{
				if (_isDocumentTypeRequired == value) return;
				_isDocumentTypeRequired = value;
				RaisePropertyChanged(nameof(IsDocumentTypeRequired));
			}
		}

		private StatusCode _selectedStatusCode;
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

		private SpecSection _selectedSpecSection;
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

		private string _drawingReferenceText = string.Empty;
		public string DrawingReferenceText
		{
			get => _drawingReferenceText;
			set
			{
				if (string.Equals(_drawingReferenceText, value, StringComparison.Ordinal)) return;
				_drawingReferenceText = value;
				RaisePropertyChanged(nameof(DrawingReferenceText));
			}
		}

		/// <summary>
		/// This and the other per-priority day counts come from the RFI settings. A value that is
		/// null or 0 means "use DaysToRespond instead" (see TryGetDaysToComplete).
		/// </summary>
		private int? _lowPriorityDays;
		public int? LowPriorityDays
		{
			get => _lowPriorityDays;
			set
			{
				if (Equals(LowPriorityDays, value)) return;
				_lowPriorityDays = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(LowPriorityDays));
			}
		}

		private int? _mediumPriorityDays;
		public int? MediumPriorityDays
		{
			get => _mediumPriorityDays;
			set
			{
				if (Equals(MediumPriorityDays, value)) return;
				_mediumPriorityDays = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(MediumPriorityDays));
			}
		}

		private int? _highPriorityDays;
		public int? HighPriorityDays
		{
			get => _highPriorityDays;
			set
			{
				if (Equals(HighPriorityDays, value)) return;
				_highPriorityDays = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(HighPriorityDays));
			}
		}

		/// <summary>
		/// The general response time from the RFI settings. It is the fallback for any priority
		/// whose own day count is missing or not positive.
		/// </summary>
		private int? _daysToRespond;
		public int? DaysToRespond
		{
			get => _daysToRespond;
			set
			{
				if (Equals(DaysToRespond, value)) return;
				_daysToRespond = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(DaysToRespond));
			}
		}

		/// <summary>
		/// Gates the whole due-date calculation. When it is off, SetDueDateForPriority does nothing
		/// and InitDatePickerVisibility clears the date.
		/// </summary>
		private bool _daysToRespondEnabled;
		public bool DaysToRespondEnabled
		{
			get => _daysToRespondEnabled;
			set
			{
				if (_daysToRespondEnabled == value) return;
				_daysToRespondEnabled = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(DaysToRespondEnabled));
			}
		}

		/// <summary>
		/// Comes from the project settings, not the RFI settings. When it is on, the day count is
		/// passed through WorkDayCalculationsHelper before being added to the current time.
		/// </summary>
		private bool _workDaysEnabled;
		public bool WorkDaysEnabled
		{
			get => _workDaysEnabled;
			set
			{
				if (_workDaysEnabled == value) return;
				_workDaysEnabled = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(WorkDaysEnabled));
			}
		}

		/// <summary>
		/// A local DateTime in the form. It becomes the RFI's DateDue through the implicit DateTime
		/// to DateTimeOffset conversion when the RFI is built or updated.
		/// </summary>
		private DateTime? _selectedDateTime;
		public DateTime? SelectedDateTime
		{
			get => _selectedDateTime;
			set
			{
				if (Equals(SelectedDateTime, value)) return;
				_selectedDateTime = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				RaisePropertyChanged(nameof(SelectedDateTime));
			}
		}

		/// <summary>
		/// Controls whether the date picker is shown. It is turned on whenever the user opens the
		/// picker or a loaded RFI already has a due date.
		/// </summary>
		private bool _datePickerIsVisible = false;
		public bool DatePickerIsVisible
		{
			get => _datePickerIsVisible;
			set
			{
				if (_datePickerIsVisible == value) return;
				_datePickerIsVisible = value;
				RaisePropertyChanged(nameof(DatePickerIsVisible));
			}
		}

		/// <summary>
		/// The same RichText instance is kept and its Text and HtmlText are overwritten in place by
		/// UpdateRfiSelections and SetFieldsForRfi. Because the reference never changes, those
		/// callers raise PropertyChanged for it themselves.
		/// </summary>
		private RichText _questionRichText = new RichText();
		public RichText QuestionRichText
		{
			get => _questionRichText;
			set
			{
				if (Equals(_questionRichText, value)) return;
				_questionRichText = value;
				RaisePropertyChanged(nameof(QuestionRichText));
			}
		}

		private RichText _suggestionRichText = new RichText();
		public RichText SuggestionRichText
		{
			get => _suggestionRichText;
			set
			{
				if (Equals(_suggestionRichText, value)) return;
				_suggestionRichText = value;
				RaisePropertyChanged(nameof(SuggestionRichText));
			}
		}

		/// <summary>
		/// The CC participants. The list is always replaced in one go with ReplaceRange, never
		/// edited item by item, and it is sent as a copy with every save.
		/// </summary>
		public ObservableRangeCollection<Assignment> ParticipantAssignmentList { get; } = new ObservableRangeCollection<Assignment>();

		public bool HasSelectedTo => (SelectedToAssignment != null);
		public bool HasSelectedFrom => (SelectedFromAssignment != null);

		private bool _hasError = false;
		public bool HasError
		{
			get => _hasError;
			set
			{
				if (_hasError == value) return;
				_hasError = value;
				RaisePropertyChanged(nameof(HasError));
			}
		}

		/// <summary>
		/// True for both edit mode and draft mode, so both of those modes save through _editableRfi
		/// rather than building a new Rfi.
		/// </summary>
		private bool _isEditMode = false;
		public bool IsEditMode
		{
			get => _isEditMode;
			set
			{
				if (_isEditMode == value) return;
				_isEditMode = value;
				RaisePropertyChanged(nameof(IsEditMode));
			}
		}

		private bool _isDraftMode = false;
		public bool IsDraftMode
		{
			get => _isDraftMode;
			set
			{
				if (_isDraftMode == value) return;
				_isDraftMode = value;
				RaisePropertyChanged(nameof(IsDraftMode));
			}
		}

		/// <summary>
		/// True for new RFIs and drafts. Edit mode of an already-sent RFI leaves it false.
		/// </summary>
		private bool _canSaveDraft = false;
		public bool CanSaveDraft
		{
			get => _canSaveDraft;
			set
			{
				if (_canSaveDraft == value) return;
				_canSaveDraft = value;
				RaisePropertyChanged(nameof(CanSaveDraft));
			}
		}

		/// <summary>
		/// Set at the end of Initialize. It is true only when the role service allows deletion and
		/// the page is in edit or draft mode.
		/// </summary>
		private bool _canDelete = false;
		public bool CanDelete
		{
			get => _canDelete;
			set
			{
				if (_canDelete == value) return;
				_canDelete = value;
				RaisePropertyChanged(nameof(CanDelete));
			}
		}

		public string RequiredLabel => Field.Strings.FieldLocalization.Required_Label;
		public string PlaceholderText => $"{ Field.Strings.RfiLocalization.Subject_AllCaps} {Field.Strings.FieldLocalization.Required_Label}";

		/// <summary>
		/// True when the RFI settings define an auto numbering type. In that case, saves skip the
		/// number length and uniqueness checks, and updates do not overwrite the stored number.
		/// </summary>
		private bool _autoNumberIsSet;
		public bool AutoNumberIsSet
		{
			get => _autoNumberIsSet;
			set
			{
				if (_autoNumberIsSet == value) return;
				_autoNumberIsSet = value;
				RaisePropertyChanged(nameof(AutoNumberIsSet));
			}
		}

		/// <summary>
		/// Holds the inverse of the RelateFromDrawings parameter. When the form was opened from
		/// drawings, the drawing picker is hidden.
		/// </summary>
		private bool _drawingSelectionVisible = true;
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
		/// Taken from the ShouldAutoNavigate parameter. It is passed to the service only when a new
		/// RFI is saved through SaveRfiInState.
		/// </summary>
		private bool _shouldNavigateAfterCreate = false;

		private string _rightButtonText = Field.Strings.RfiLocalization.Send_AllCaps;
		public string RightButtonText
		{
			get => _rightButtonText;
			set
			{
				if (string.Equals(_rightButtonText, value, StringComparison.Ordinal)) return;
				_rightButtonText = value;
				RaisePropertyChanged(nameof(RightButtonText));
			}
		}

		/// <summary>
		/// The stored RFI loaded in edit or draft mode. CreateUpdatedRfi mutates it in place, and
		/// it is used to compare against the form for unsaved changes. It stays null for a new RFI.
		/// </summary>
		private Rfi _editableRfi;
		/// <summary>
		/// Built from navigation parameters in Initialize. Its ItemClientId is later replaced with
		/// the loaded RFI's client id in edit mode, or the new RFI's client id after creation.
		/// </summary>
		private ProjectItemIdentifier _rfiIdentifier;
		private RfiProjectSettings _settings;
		private ProjectSettings _projectSettings;
		/// <summary>
		/// Optional list filter from the navigation parameters. It is handed to the carousel page
		/// when GoBackToDetail takes that route.
		/// </summary>
		private string _filter;

		/// <summary>
		/// Every change runs only the length check. The server-side uniqueness check waits until
		/// save, through ValidateNumberAsync.
		/// </summary>
		private string _numberText;
		public string NumberText
		{
			get => _numberText;
			set
			{
				if (string.Equals(_numberText, value, StringComparison.Ordinal)) return;
				_numberText = value;
				RaisePropertyChanged(nameof(NumberText));
				CheckIsNumberValid();
			}
		}

		/// <summary>
		/// Every change re-validates the subject, so the empty and too-long errors update as the
		/// user types.
		/// </summary>
		private string _subjectText;
		public string SubjectText
		{
			get => _subjectText;
			set
			{
				if (string.Equals(_subjectText, value, StringComparison.Ordinal)) return;
				_subjectText = value;
				RaisePropertyChanged(nameof(SubjectText));
				ValidateSubject();
			}
		}

		/// <summary>
		/// Defaults to Medium, which CheckChangesNewRfi treats as untouched. Each change recomputes
		/// the due date from that priority's day count before PropertyChanged is raised.
		/// </summary>
		private Priority _selectedPriority = Priority.Medium;
		public Priority SelectedPriority
		{
			get => _selectedPriority;
			set
			{
				if (_selectedPriority == value) return;
				_selectedPriority = value;
				RaisePropertyChanged(nameof(OpenDatePickerCommand));
				SetDueDateForPriority();
				RaisePropertyChanged(nameof(SelectedPriority));
			}
		}

		private DelegateCommand _completeCommand;
		/// <summary>
		/// Takes the draft path or the sent path depending on IsDraftMode (see SendRfi).
		/// </summary>
		public ICommand CompleteCommand => _completeCommand ?? (_completeCommand = new DelegateCommand(async () => await SendRfi()));

		private DelegateCommand _openQuestionRichEditorCommand;
		/// <summary>
		/// The key passed here comes back as the navigation parameter name that UpdateRfiSelections
		/// checks, so the editor's result lands in the question rather than the suggestion.
		/// </summary>
		public ICommand OpenQuestionRichEditorCommand => _openQuestionRichEditorCommand ?? (_openQuestionRichEditorCommand = new DelegateCommand(async () => await OpenRichTextEditor(QuestionRichText.HtmlText, "QuestionRichTextString")));

		private DelegateCommand _openSuggestionRichEditorCommand;
		public ICommand OpenSuggestionRichEditorCommand => _openSuggestionRichEditorCommand ?? (_openSuggestionRichEditorCommand = new DelegateCommand(async () => await OpenRichTextEditor(SuggestionRichText.HtmlText, "SuggestionRichTextString")));

		private DelegateCommand _closeCommand;
		public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(async () => await CloseModal()));

		private DelegateCommand _openToProjectContactList;
		/// <summary>
		/// The role filter may be null when no RFI settings were loaded. OpenList passes it through
		/// unchanged.
		/// </summary>
		public ICommand OpenToContactListCommand => _openToProjectContactList ?? (_openToProjectContactList = new DelegateCommand(async () => await OpenList(SelectionListType.ToAssignment, SelectedToAssignment, _settings?.ToContactRoleFilter)));

		private DelegateCommand _openFromProjectContactList;
		public ICommand OpenFromContactListCommand => _openFromProjectContactList ?? (_openFromProjectContactList = new DelegateCommand(async () => await OpenList(SelectionListType.FromAssignment, SelectedFromAssignment, _settings?.FromContactRoleFilter)));

		private DelegateCommand _clearDatePickerCommand;
		public ICommand ClearDateSelectedCommand => _clearDatePickerCommand ?? (_clearDatePickerCommand = new DelegateCommand(ClearDatePickerValue));

		private DelegateCommand _openDatePickerCommand;
		public ICommand OpenDatePickerCommand => _openDatePickerCommand ?? (_openDatePickerCommand = new DelegateCommand(OpenDatePicker));

		private DelegateCommand _openTypeList;
		/// <summary>
		/// The list parameter "RFI" is passed to the selection list along with the current choice.
		/// The status code list below uses the same value.
		/// </summary>
		public ICommand OpenTypeListCommand => _openTypeList ?? (_openTypeList = new DelegateCommand(async () => await OpenList(SelectionListType.DocumentType, SelectedDocumentType, "RFI")));

		private DelegateCommand _openStatusList;
		public ICommand OpenStatusCodeListCommand => _openStatusList ?? (_openStatusList = new DelegateCommand(async () => await OpenList(SelectionListType.StatusCode, SelectedStatusCode, "RFI")));

		private DelegateCommand _openSpecSectionList;
		public ICommand OpenSpecSectionListCommand => _openSpecSectionList ?? (_openSpecSectionList = new DelegateCommand(async () => await OpenList(SelectionListType.SpecSection, SelectedSpecSection, null)));

		private DelegateCommand _openCCSelectionCommand;
		public ICommand OpenCCSelectionCommand => _openCCSelectionCommand ?? (_openCCSelectionCommand = new DelegateCommand(async () => await OpenCCSelection()));

		private DelegateCommand<string> _clearSelectionCommand;
		/// <summary>
		/// Takes "0" to clear the To contact or "1" to clear the From contact. Any other argument
		/// is ignored by ClearSelection.
		/// </summary>
		public DelegateCommand<string> ClearSelectionCommand => _clearSelectionCommand ?? (_clearSelectionCommand = new DelegateCommand<string>(ClearSelection));

		private ICommand _saveDraftCommand;
		/// <summary>
		/// Saves with the draft rules, which check only the subject and document type and leave To
		/// and From optional.
		/// </summary>
		public ICommand SaveDraftCommand => _saveDraftCommand ?? (_saveDraftCommand = new Command(async () => await SaveRfiInState(WorkflowState.Draft)));

		private ICommand _deleteRfiCommand;
		public ICommand DeleteRfiCommand => _deleteRfiCommand ?? (_deleteRfiCommand = new Command(async () => await DeleteRfi()));

		/// <summary>
		/// Does no work of its own. Injected services and the attachment view model are set up
		/// later, so all loading happens in Initialize.
		/// </summary>
		public CreateEditViewModel(INavigationService navigationService,
			IRfiNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger)
			: base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
		}

		/// <summary>
		/// The order matters here: UseMinimalModal and the settings must be loaded before the
		/// number field visibility, the priority day counts and the date picker are set up, and
		/// those day counts must exist before BuildNewRfi computes the default due date. Because
		/// the method is async void, the page can be shown before any of these awaits finish.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);
			// Clears the guard OpenList and OpenCCSelection use, so a picker can be opened on this
			// fresh page.
			listIsOpen = false;

			if (parameters.ContainsKey(NavParams.IsFullModal))
			{
				IsModalPage = true;
			}

			if (parameters.TryGetParameter("Filter", out string filter))
			{
				_filter = filter;
			}

			AttachmentListViewModel = new AttachmentListViewModel(AttachmentService,
																  StateRestoreService,
																  SyncManager,
																  PageDialogService,
																  RuntimePlatformService,
																  TeamNavigationService,
																  EventAggregator);

			_rfiIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Rfi);

			SetEnterpriseModuleNames(_rfiIdentifier.EnterpriseId);

			// Checked first, because the number field and SetDefaultDocumentType both depend on
			// it.
			UseMinimalModal = await RoleService.CheckIfUserHasMinimalRfiCreateRoleAsync(_rfiIdentifier.ProjectId);
			Project = await ProjectService.GetProject(_rfiIdentifier.ProjectId);
			ProjectName = Project?.ProjectDescription;
			_settings = await RfiService.GetRfiProjectSettings(_rfiIdentifier.ProjectId);
			// Any non-null numbering type counts as auto numbering. If no settings were returned,
			// it stays false.
			AutoNumberIsSet = _settings?.AutoNumberingType != null;
			_projectSettings = await ProjectService.GetProjectSettings(_rfiIdentifier.ProjectId);

			if (AutoNumberIsSet || UseMinimalModal)
			{
				IsNumberFieldVisible = false;
			}

			InitProxyPriorityProperties();
			InitDatePickerVisibility();

			// There are three modes: "EditMode" saves an existing RFI, "DraftMode" edits a draft
			// that can be saved again or sent, and with neither key a new RFI is built.
			if (parameters.ContainsKey("EditMode"))
			{
				IsEditMode = true;
				NavigationTitle = $"{string.Format(Field.Strings.RfiLocalization.Edit_RFI_Format, ModuleNames.RFI)}";
				RightButtonText = Field.Strings.FieldLocalization.Save_AllCaps;
				// PreloadFieldsForEdit is async void and is not awaited, so the rest of Initialize
				// (state restore, the delete-permission check, background pulls) carries on while
				// the RFI is still loading.
				PreloadFieldsForEdit();
			}
			else if (parameters.ContainsKey("DraftMode"))
			{
				IsDraftMode = true;
				// Draft mode also sets IsEditMode, so the save paths update _editableRfi and
				// CheckChangesEditRfi is used when the page closes.
				IsEditMode = true;
				CanSaveDraft = true;
				NavigationTitle = $"{string.Format(Field.Strings.RfiLocalization.Draft_RFI_Format, ModuleNames.RFI)}";
				RightButtonText = Field.Strings.RfiLocalization.Send_AllCaps;
				PreloadFieldsForEdit();
			}
			else
			{
				CanSaveDraft = true;
				NavigationTitle = $"{string.Format(Field.Strings.RfiLocalization.New_RFI_Format, ModuleNames.RFI)}";
				RightButtonText = Field.Strings.RfiLocalization.Send_AllCaps;
				// BuildNewRfi runs first so that the From contact and default due date are in
				// place. SetDefaultDocumentType may then also fill in the To contact.
				await BuildNewRfi();
				await SetDefaultDocumentType();
			};

			if (parameters.TryGetValue<bool>("ShouldAutoNavigate", out bool shouldAutoNav))
			{
				_shouldNavigateAfterCreate = shouldAutoNav;
			};

			if (parameters.TryGetValue<bool>("RelateFromDrawings", out bool drawingSelectionVisible))
			{
				DrawingSelectionVisible = !drawingSelectionVisible;
			}

			// Runs after the mode-specific setup, so the restored snapshot overwrites whatever the
			// setup put into the fields.
			if (parameters.ShouldRestoreState())
			{
				await RestoreRfiState(parameters);
			}

			bool canDeleteRfis = await RoleService.CheckIfUserCanDeleteRfi(_rfiIdentifier);
			// Deletion is never offered for a new RFI, even when the role allows it.
			CanDelete = canDeleteRfis && IsEditMode;

			// Starts background sync pulls for the project and its RFIs. The calls are not
			// awaited.
			SyncManager.StartBackgroundPull<Project, ProjectIdentifier>(_rfiIdentifier.ProjectIdentifier);
			var projectIdentfier = parameters.GetProjectIdentifierFromParams();
			SyncManager.StartBackgroundPull<Models.Rfi>(true, projectIdentfier);
		}

		/// <summary>
		/// Runs when returning from a picker or editor. A first navigation is left to Initialize,
		/// and the list guard is released so another picker can open.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			if (IsNewNavigation(parameters))
				return;

			listIsOpen = false;

			// Parameters carrying EditMode are not treated as picker results.
			if (!parameters.ContainsKey("EditMode"))
			{
				await UpdateRfiSelections(parameters);
			}
		}

		/// <summary>
		/// Builds a fresh Rfi from the form with CreateRfi, even in edit mode, and stores it under
		/// the keys that RestoreRfiState reads back. Attachment and related-record state are saved
		/// alongside it.
		/// </summary>
		protected override void OnAppSuspending()
		{
			base.OnAppSuspending();

			// Null when Project has not been loaded yet, in which case nothing is saved.
			Rfi rfi = CreateRfi();
			if (rfi != null)
			{
				StateRestoreService.SaveData("CreateEditRfiUnsavedRfi", rfi);
				StateRestoreService.SaveData("CreateEditRfiParticipantList", ParticipantAssignmentList.ToList());
				AttachmentListViewModel.SaveState();
				EditRelatedRecordsViewModel.SaveState(StateRestoreService);

				Logger.Log($"[CreateEditRfi]: Saving data for state restoration: Rfi = {rfi}; Participants Count = {ParticipantAssignmentList.Count}; Attachments count = {AttachmentListViewModel.Attachments.Count}");
			}
			else
			{
				Logger.Log($"[CreateEditRfi]: Attempted to save state but Rfi was null");
			}
		}

		/// <summary>
		/// Only two title and button variants are chosen here: "EditMode" gives Save, and every
		/// other case gives the new-RFI title with Send. The saved fields are then applied through
		/// the same SetFieldsForRfi used for editing.
		/// </summary>
		private async Task RestoreRfiState(INavigationParameters parameters)
		{
			if (parameters.ContainsKey("EditMode"))
			{
				NavigationTitle = $"{string.Format(Field.Strings.RfiLocalization.Edit_RFI_Format, ModuleNames.RFI)}";
				RightButtonText = Field.Strings.FieldLocalization.Save_AllCaps;
			}
			else
			{
				NavigationTitle = $"{string.Format(Field.Strings.RfiLocalization.New_RFI_Format, ModuleNames.RFI)}";
				RightButtonText = Field.Strings.RfiLocalization.Send_AllCaps;
			}

			var rfi = StateRestoreService.GetSavedStateData<Rfi>("CreateEditRfiUnsavedRfi");
			var participants = StateRestoreService.GetSavedStateData<List<Assignment>>("CreateEditRfiParticipantList");

			Logger.Log($"[CreateEditRfi]: Restoring data: Rfi = {rfi}; Participants Count = {participants?.Count}");
			await SetFieldsForRfi(rfi, participants);
			AttachmentListViewModel.RestoreState();
			EditRelatedRecordsViewModel.RestoreState(StateRestoreService);
		}

		/// <summary>
		/// Defaults the From contact to the current user and computes the due date for the default
		/// Medium priority. A temporary identifier with a new Guid and ItemId 0 lets related
		/// records be staged before the RFI exists.
		/// </summary>
		private async Task BuildNewRfi()
		{
			SelectedFromAssignment = await AssignmentService.GetCurrentUserAssignment();
			SetDueDateForPriority();

			AttachmentListViewModel.InitializeForCreate(_rfiIdentifier.ProjectIdentifier, AttachmentEntityType.Rfi);
			var temporaryCreationIdentifier = new ProjectItemIdentifier
			{
				ProjectIdentifier = _rfiIdentifier.ProjectIdentifier,
				ItemClientId = Guid.NewGuid(),
				ItemEntityType = WorkItemEntityType.Rfi,
				ItemId = 0
			};

			var rfi = new Rfi
			{
				ClientId = temporaryCreationIdentifier.ItemClientId,
				ProjectId = _rfiIdentifier.ProjectId,
				ProjectName = Project?.ProjectDescription,
				EnterpriseId = _rfiIdentifier.EnterpriseId,
			};

			// The Rfi built here only carries the "Creating" telemetry event. The RFI that is
			// actually saved is built later by CreateRfi.
			rfi.AddTelemetryEvent("ItemDetail", "Creating");

			// A new RFI gets both add and delete rights for related records without a role check.
			// Records staged under the temporary identifier are committed later under the saved
			// RFI's identifier.
			await EditRelatedRecordsViewModel.Load(TeamNavigationService, temporaryCreationIdentifier, true, true);
		}

		/// <summary>
		/// Copies the response-day settings into the bindable proxies. If a settings object is
		/// missing, its values stay null or false, and no due date is derived from it.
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
		/// With days-to-respond off, the picker starts hidden and any date is cleared. With it on,
		/// the picker is shown, and the date itself comes from SetDueDateForPriority.
		/// </summary>
		private void InitDatePickerVisibility()
		{
			if (DaysToRespondEnabled)
			{
				DatePickerIsVisible = true;
			}
			else
			{
				DatePickerIsVisible = false;
				SelectedDateTime = null;
			}
		}

		/// <summary>
		/// Both related-record permissions come from the role service for this RFI before the
		/// related-records view model loads.
		/// </summary>
		private async Task LoadRelatedDrawingsAndRecords()
		{
			bool canAddRelatedRecords = await RoleService.CheckIfUserCanAddRelatedRecord(_rfiIdentifier);
			bool canDeleteRelatedRecords = await RoleService.CheckIfUserCanDeleteRelatedRecord(_rfiIdentifier);
			await EditRelatedRecordsViewModel.Load(TeamNavigationService, _rfiIdentifier, canAddRelatedRecords, canDeleteRelatedRecords);
		}

		/// <summary>
		/// The From contact is handled on every return: a passed value wins, otherwise an empty
		/// From is refilled with the current user. After that, at most one other result is applied,
		/// the first key found in this else-if chain. Anything unmatched goes to the
		/// related-records view model.
		/// </summary>
		private async Task UpdateRfiSelections(INavigationParameters parameters)
		{
			if (parameters.TryGetValue("SelectedFromAssignment", out Assignment selectedFromAssignment))
			{
				SelectedFromAssignment = selectedFromAssignment;
			}
			else if (SelectedFromAssignment == null)
			{
				// A From contact cleared by ClearSelection is refilled with the current user the
				// next time any picker returns without a From value.
				SelectedFromAssignment = await AssignmentService.GetCurrentUserAssignment();
			}

			if (parameters.TryGetValue("SelectedToAssignment", out Assignment selectedToAssignment))
			{
				SelectedToAssignment = selectedToAssignment;
			}
			else if (parameters.TryGetValue("SelectedDocumentType", out DocumentType selectedDocumentType))
			{
				SelectedDocumentType = selectedDocumentType;

				if (SelectedDocumentType != null && _settings != null)
				{
					// The To contact is replaced with whatever default the settings give for the
					// new type. When that lookup returns null, the To contact becomes empty.
					SelectedToAssignment = await RfiService.GetDefaultToAssignmentForType(_settings.Id, SelectedDocumentType.Id);
				}
			}
			else if (parameters.TryGetValue("SelectedStatusCode", out StatusCode selectedStatusCode))
			{
				SelectedStatusCode = selectedStatusCode;
			}
			else if (parameters.TryGetValue("SelectedSpecSection", out SpecSection selectedSpecSection))
			{
				SelectedSpecSection = selectedSpecSection;
			}
			else if (parameters.TryGetValue("SelectedParticipants", out List<Assignment> participantAssignments))
			{
				// A null result clears the CC list rather than leaving it unchanged.
				ParticipantAssignmentList.ReplaceRange(participantAssignments ?? new List<Assignment>());
			}
			else if (parameters.TryGetValue("QuestionRichTextString", out RichText richText))
			{
				// Copied into the existing instance (see QuestionRichText), hence the manual
				// notification afterwards.
				QuestionRichText.Text = richText?.Text;
				QuestionRichText.HtmlText = richText?.HtmlText;
				RaisePropertyChanged(nameof(QuestionRichText));
			}
			else if (parameters.TryGetValue("SuggestionRichTextString", out RichText suggestionrichText))
			{
				SuggestionRichText.HtmlText = suggestionrichText?.HtmlText;
				SuggestionRichText.Text = suggestionrichText?.Text;
				RaisePropertyChanged(nameof(SuggestionRichText));
			}
			else
			{
				EditRelatedRecordsViewModel.HandleSelectionResult(parameters);
			}
		}

		/// <summary>
		/// A user with a default document type gets it applied and locked, plus that type's default
		/// To contact when the RFI settings provide one. A minimal-modal user without a default
		/// type must choose one before saving.
		/// </summary>
		private async Task SetDefaultDocumentType()
		{
			DocumentType docType = await RfiService.GetDefaultDocumentTypeForUser(_rfiIdentifier.ProjectId);

			if (docType != null)
			{
				SelectedDocumentType = docType;

				IsDocumentTypeReadOnly = true;

				// Without RFI settings there is no default To assignment.
				Assignment defaultAssignment = _settings != null ? await RfiService.GetDefaultToAssignmentForType(_settings.Id, SelectedDocumentType.Id) : null;
				if (defaultAssignment != null)
				{
					SelectedToAssignment = defaultAssignment;
					// Whether the user may still change the defaulted To contact comes straight
					// from the RFI settings.
					CanSelectToContact = _settings.CanChangeToWithDefault;
				}
			}
			else if (UseMinimalModal)
			{
				IsDocumentTypeReadOnly = false;
				IsDocumentTypeRequired = true;
			}
		}

		#region Page Setup for Edit

		/// <summary>
		/// Loads the stored RFI with its expanded data. If it cannot be found, the page navigates
		/// back reporting a change. Otherwise the form is filled, any stored sync errors are shown,
		/// and then attachments and related records load.
		/// </summary>
		private async void PreloadFieldsForEdit()
		{
			Logger.Log($"Create view navigated to with an RFI - Edit Mode Engage");

			_editableRfi = await RfiService.GetExpandedRfiAsync(_rfiIdentifier);

			if (_editableRfi == null)
			{
				await GoBackToDetail(true);
				return;
			}

			// From here on, the identifier carries the stored RFI's client id, which the number
			// uniqueness check, the participant lookups and the commits receive.
			_rfiIdentifier.ItemClientId = _editableRfi.ClientId;

			var participants = await RfiService.GetRfiParticipantAssignments(_rfiIdentifier);

			await SetFieldsForRfi(_editableRfi, participants);

			_editableRfi.AddTelemetryEvent("ItemDetail", "Modifying");

			var errors = await RfiService.GetSyncErrorsForRfi(_editableRfi.ClientId);

			// HasError makes the next successful save delete these stored errors before saving.
			if (errors != null && errors.Count > 0)
			{
				HasError = true;
				ParseErrors(errors);
			}

			await LoadAttachments();
			await LoadRelatedDrawingsAndRecords();
		}

		/// <summary>
		/// Both attachment permissions are looked up from the role service before the attachment
		/// view model switches into edit mode for this RFI.
		/// </summary>
		private async Task LoadAttachments()
		{
			var attachmentArgs = new AttachmentListArgs
			{
				EntityIdentifier = _rfiIdentifier,
				EntityType = AttachmentEntityType.Rfi,
				HasAddPermission = await RoleService.CheckIfUserCanAddImagesAsync(_rfiIdentifier),
				HasDeletePermission = await RoleService.CheckIfUserCanDeleteImagesAsync(_rfiIdentifier)
			};

			await AttachmentListViewModel.InitializeForEdit(attachmentArgs, CancellationToken.None);
		}

		/// <summary>
		/// Shared by edit loading and state restore. From, To and document type are only
		/// overwritten when a lookup finds them, but status code and spec section are overwritten
		/// even with null. With a null rfi, only the participants are replaced.
		/// </summary>
		private async Task SetFieldsForRfi(Rfi rfi, List<Assignment> participants)
		{
			if (rfi != null)
			{
				Assignment fromAssignment = await AssignmentService.GetAssignment(rfi.FromAssignmentId, rfi.FromAssignmentType);
				if (fromAssignment != null)
				{
					SelectedFromAssignment = fromAssignment;
				}

				Assignment toAssignment = rfi.ToAssignmentId != null
					? await AssignmentService.GetAssignment(rfi.ToAssignmentId, rfi.ToAssignmentType)
					: null;
				if (toAssignment != null)
				{
					SelectedToAssignment = toAssignment;
				}

				DocumentType documentType = await ProjectService.GetDocumentTypeById(rfi.DocumentTypeId);
				if (documentType != null)
				{
					SelectedDocumentType = documentType;
				}

				SelectedStatusCode = await ProjectService.GetStatusCodeById(rfi.StatusCodeId);
				SelectedSpecSection = await ProjectService.GetSpecSectionById(rfi.SpecSectionId);
				SubjectText = rfi.Subject;
				QuestionRichText.HtmlText = rfi.QuestionHtml;
				QuestionRichText.Text = rfi.Question;
				SuggestionRichText.HtmlText = rfi.SuggestionHtml;
				SuggestionRichText.Text = rfi.Suggestion;
				RaisePropertyChanged(nameof(QuestionRichText));
				RaisePropertyChanged(nameof(SuggestionRichText));

				DrawingReferenceText = rfi.DrawingReference;

				if (IsNumberFieldVisible)
				{
					NumberText = rfi.Number;
				}

				// Setting the priority recomputes the due date through SetDueDateForPriority. The
				// stored DateDue below then overrides it, but when DateDue is null the
				// priority-derived date stays. For example, a stored High RFI with no due date and
				// HighPriorityDays = 2 ends up dated two days from now.
				SelectedPriority = (Priority)rfi.Priority;

				if (rfi.DateDue != null)
				{
					DatePickerIsVisible = true;
					SelectedDateTime = rfi.DateDue?.DateTime;
				}
			}

			ParticipantAssignmentList.ReplaceRange(participants);
		}

		#endregion Page Setup for Edit

		#region Update/Create RFI

		/// <summary>
		/// A draft is sent with the full validation of SendDraftRfi. Every other mode saves with
		/// the Sent state.
		/// </summary>
		private async Task SendRfi()
		{
			if (IsDraftMode)
			{
				await SendDraftRfi();
			}
			else
			{
				await SaveRfiInState(WorkflowState.Sent);
			}
		}

		/// <summary>
		/// The key travels with the editor and comes back as the parameter name UpdateRfiSelections
		/// checks.
		/// </summary>
		public async Task OpenRichTextEditor(string richText, string richTextKey)
		{
			await TeamNavigationService.PushRichTextEditor(richText, richTextKey);
		}

		private async Task SaveRfiInState(WorkflowState workflowState)
		{
			// Drafts need only subject and document type. Sending also needs To and From.
			bool hasRequiredFields = workflowState == WorkflowState.Draft ? ValidateDraftFields() : ValidateRequiredFields();
			// The number check runs even when required fields failed, so number errors appear
			// together with the other errors. With auto numbering, the number is not checked at
			// all.
			bool hasValidNumber = AutoNumberIsSet || await ValidateNumberAsync();

			if (hasRequiredFields && hasValidNumber)
			{
				// HasError is set only while loading an RFI for editing, so _editableRfi is
				// present whenever this runs.
				if (HasError)
				{
					await RfiService.DeleteRelatedErrors(_editableRfi.ClientId);
				}

				if (IsEditMode)
				{
					// The identifier is taken from the stored RFI before CreateUpdatedRfi
					// overwrites _editableRfi. It therefore still points at the same record when
					// related records are committed.
					var identifier = new ProjectItemIdentifier(_editableRfi);
					_editableRfi = CreateUpdatedRfi();
					await RfiService.SaveRfiAsync(_editableRfi,
						ParticipantAssignmentList.ToList(),
						workflowState: workflowState);
					await CommitAttachmentChanges(_editableRfi.ClientId);
					await CommitRelatedRecordsChanges(identifier);
					_editableRfi.AddTelemetryEvent("ItemDetail", "Modified");
				}
				else
				{
					Rfi = CreateRfi();
					await RfiService.SaveRfiAsync(Rfi,
						ParticipantAssignmentList.ToList(),
						workflowState: workflowState,
						allowAutoNavigate: _shouldNavigateAfterCreate);
					await CommitAttachmentChanges(Rfi.ClientId);
					// Moves the identifier from the temporary creation id to the new RFI's client
					// id, so related records staged in BuildNewRfi are committed against the saved
					// RFI.
					_rfiIdentifier.ItemClientId = Rfi.ClientId;
					await CommitRelatedRecordsChanges(_rfiIdentifier);
					Rfi.AddTelemetryEvent("ItemDetail", "Created");
					if (workflowState == WorkflowState.Sent)
					{
						Rfi.AddTelemetryEvent("ItemDetail", "Sent");
					}
				}

				// Navigation happens only after validation passes and every save step has
				// finished. On a validation failure the page stays open with its error texts
				// shown.
				await GoBackToDetail(true);
			}
		}

		/// <summary>
		/// Attachments staged in the attachment view model are committed against the given RFI
		/// client id.
		/// </summary>
		private async Task CommitAttachmentChanges(Guid targetEntityClientId)
		{
			await AttachmentListViewModel.Commit(targetEntityClientId);
		}

		/// <summary>
		/// Related-record changes are committed against the given RFI identifier.
		/// </summary>
		private async Task CommitRelatedRecordsChanges(ProjectItemIdentifier rfiIdentifier)
		{
			await EditRelatedRecordsViewModel.Commit(rfiIdentifier);
		}

		/// <summary>
		/// Unlike a draft save, sending a draft requires To, From, subject and document type. The
		/// steps then mirror SaveRfiInState, but go through the service's send-draft call and
		/// record both "Modified" and "Sent" telemetry.
		/// </summary>
		private async Task SendDraftRfi()
		{
			// Check required fields
			bool hasRequiredFields = ValidateRequiredFields();

			// Check Rfi Number Uniqueness
			// doesn't need to check uniqueness if AutoNumberIsSet is true
			bool hasValidNumber = true;
			if (!AutoNumberIsSet)
			{
				hasValidNumber = await ValidateNumberAsync();
			}

			if (hasRequiredFields && hasValidNumber)
			{
				if (HasError)
				{
					await RfiService.DeleteRelatedErrors(_editableRfi.ClientId);
				}

				if (IsEditMode || IsDraftMode)
				{
					var identifier = new ProjectItemIdentifier(_editableRfi);
					_editableRfi = CreateUpdatedRfi();
					await RfiService.SendDraftRfi(_editableRfi, ParticipantAssignmentList.ToList());
					await CommitAttachmentChanges(_editableRfi.ClientId);
					await CommitRelatedRecordsChanges(identifier);
					_editableRfi.AddTelemetryEvent("ItemDetail", "Modified");
					_editableRfi.AddTelemetryEvent("ItemDetail", "Sent");
				}
				else
				{
					Rfi = CreateRfi();
					await RfiService.SendDraftRfi(Rfi, ParticipantAssignmentList.ToList());
					await CommitAttachmentChanges(Rfi.ClientId);
					_rfiIdentifier.ItemClientId = Rfi.ClientId;
					await CommitRelatedRecordsChanges(_rfiIdentifier);
					Rfi.AddTelemetryEvent("ItemDetail", "Created");
					Rfi.AddTelemetryEvent("ItemDetail", "Sent");
				}

				await GoBackToDetail(true);
			}
		}

		/// <summary>
		/// The "Deleting" telemetry event is recorded before the confirmation dialog, so it is
		/// logged even when the user cancels.
		/// </summary>
		private async Task DeleteRfi()
		{
			_editableRfi.AddTelemetryEvent("ItemDetail", "Deleting");

			if (await PageDialogService.DisplayAlertAsync(string.Empty, Field.Strings.RfiLocalization.DeleteRfiConfirmation, Field.Strings.FieldLocalization.Delete, Field.Strings.FieldLocalization.Cancel))
			{
				await RfiService.DeleteRfiAsync(_editableRfi).ConfigureAwait(false);

				// We have to kick the decision to pop off to the main thread. We use the result from above to pop
				// off (in this case, when it is true), but we are leaving the Task-land at this point.
				Device.BeginInvokeOnMainThread(async () =>
				{
					_editableRfi.AddTelemetryEvent("ItemDetail", "Modified");
					_editableRfi.AddTelemetryEvent("ItemDetail", "Deleted");
					var parameters = new NavigationParameters
					{
						{ "RfiDeleted", _rfiIdentifier.ItemClientId }
					};
					// The previous page receives the deleted RFI's client id under "RfiDeleted".
					await TeamNavigationService.Pop(parameters);
				});
			}
		}

		/// <summary>
		/// Mutates and returns the loaded _editableRfi itself rather than a copy. A missing To or
		/// From selection stores a null id with the Company assignment type.
		/// </summary>
		private Rfi CreateUpdatedRfi()
		{
			if (Project == null)
				return null;

			// With auto numbering or a hidden number field, the stored number is kept and never
			// overwritten.
			if (!AutoNumberIsSet && IsNumberFieldVisible)
				_editableRfi.Number = NumberText;

			// Each field below is overwritten from the form. A cleared selection therefore clears
			// the stored value rather than keeping it.
			_editableRfi.ToAssignmentId = SelectedToAssignment?.AssignmentId;
			_editableRfi.ToAssignmentType = SelectedToAssignment?.AssignmentType ?? AssignmentType.Company;
			_editableRfi.FromAssignmentId = SelectedFromAssignment?.AssignmentId;
			_editableRfi.FromAssignmentType = SelectedFromAssignment?.AssignmentType ?? AssignmentType.Company;
			_editableRfi.DocumentTypeId = SelectedDocumentType?.Id ?? null;
			_editableRfi.StatusCodeId = SelectedStatusCode?.Id ?? null;
			_editableRfi.SpecSectionId = SelectedSpecSection?.Id ?? null;
			_editableRfi.DrawingReference = DrawingReferenceText;
			_editableRfi.Subject = SubjectText;
			_editableRfi.QuestionHtml = QuestionRichText.HtmlText;
			_editableRfi.Question = QuestionRichText.Text;
			_editableRfi.SuggestionHtml = SuggestionRichText.HtmlText;
			_editableRfi.Suggestion = SuggestionRichText.Text;
			// The implicit conversion gives a local DateTime its local offset, so a picked date is
			// stored with the device's time zone offset.
			_editableRfi.DateDue = SelectedDateTime != null ? (DateTimeOffset?)SelectedDateTime : null;
			_editableRfi.Priority = (short)SelectedPriority;

			return _editableRfi;
		}

		/// <summary>
		/// Builds a fresh Rfi from the form, taking enterprise, company and business unit from
		/// Project. Unlike CreateUpdatedRfi, it always copies NumberText, whether or not the number
		/// field is visible.
		/// </summary>
		private Rfi CreateRfi()
		{
			if (Project == null)
				return null;

			var rfi = new Rfi
			{
				EnterpriseId = Project.EnterpriseId,
				CompanyId = Project.CompanyId,
				BusinessUnitId = Project.BusinessUnitId,
				ProjectId = _rfiIdentifier.ProjectId,
				ToAssignmentType = SelectedToAssignment?.AssignmentType ?? AssignmentType.Company,
				ToAssignmentId = SelectedToAssignment?.AssignmentId,
				FromAssignmentId = SelectedFromAssignment?.AssignmentId,
				FromAssignmentType = SelectedFromAssignment?.AssignmentType ?? AssignmentType.Company,
				DocumentTypeId = SelectedDocumentType?.Id ?? null,
				StatusCodeId = SelectedStatusCode?.Id ?? null,
				SpecSectionId = SelectedSpecSection?.Id ?? null,
				DrawingReference = DrawingReferenceText,
				Number = NumberText,
				Subject = SubjectText,
				QuestionHtml = QuestionRichText.HtmlText,
				Question = QuestionRichText.Text,
				SuggestionHtml = SuggestionRichText.HtmlText,
				Suggestion = SuggestionRichText.Text,
				DateDue = SelectedDateTime != null ? (DateTimeOffset?)SelectedDateTime : null,
				Priority = (short)SelectedPriority
			};

			return rfi;
		}

		#endregion Update/Create RFI

		#region Select Menus

		/// <summary>
		/// listIsOpen blocks a second modal from a repeated tap until OnNavigatedTo or Initialize
		/// resets it. The current choice is wrapped in a one-item list, which holds null when
		/// nothing is chosen yet.
		/// </summary>
		private async Task OpenList(SelectionListType listType, object currentSelection, object listParam)
		{
			if (!listIsOpen)
			{
				listIsOpen = true;

				await TeamNavigationService.PushSelectionListModal(_rfiIdentifier.ProjectIdentifier, listType, new List<object> { currentSelection }, listParameter: listParam);
			}
		}

		/// <summary>
		/// The result key "SelectedParticipants" matches the branch in UpdateRfiSelections that
		/// replaces the CC list.
		/// </summary>
		private async Task OpenCCSelection()
		{
			if (!listIsOpen)
			{
				listIsOpen = true;

				await TeamNavigationService.PushParticipantListModal(_rfiIdentifier.ProjectIdentifier, ParticipantAssignmentList.ToList(), Field.Strings.FieldLocalization.CC, "SelectedParticipants", SelectionListType.Participant);
			}
		}

		#endregion Select Menus

		#region Validation

		/// <summary>
		/// An empty To contact sets the error and returns false. A chosen contact hides the error.
		/// </summary>
		private bool ValidateSendToContact()
		{
			if (SelectedToAssignment == null)
			{
				SendToErrorText = Field.Strings.RfiLocalization.SendTo_Error;
				IsSendToErrorVisible = true;
				return false;
			}

			IsSendToErrorVisible = false;
			return true;
		}

		/// <summary>
		/// An empty From contact sets the error and returns false. A chosen contact hides the
		/// error.
		/// </summary>
		private bool ValidateFromContact()
		{
			if (SelectedFromAssignment == null)
			{
				FromErrorText = Field.Strings.RfiLocalization.From_Error;
				IsFromErrorVisible = true;
				return false;
			}

			IsFromErrorVisible = false;
			return true;
		}

		/// <summary>
		/// Only length is checked. A null number passes, because the lifted comparison null &gt; 20
		/// is false. For example, 21 characters fails and 20 passes. A passing check also hides any
		/// "already in use" message, so it disappears on the next keystroke.
		/// </summary>
		private bool CheckIsNumberValid()
		{
			const int maxLengthRfiNumber = 20;
			if (NumberText?.Length > maxLengthRfiNumber)
			{
				NumberErrorText = Field.Strings.RfiLocalization.Number_Char_Limit;
				IsNumberErrorVisible = true;
				return false;
			}

			IsNumberErrorVisible = false;
			return true;
		}

		/// <summary>
		/// Empty or null fails first, and then more than 60 characters fails. For example, 61
		/// characters shows the limit message and 60 passes.
		/// </summary>
		private bool ValidateSubject()
		{
			const int maxLengthRfiSubject = 60;
			if (string.IsNullOrEmpty(SubjectText))
			{
				IsSubjectErrorVisible = true;
				SubjectErrorText = Field.Strings.RfiLocalization.Subject_Error;
				return false;
			}
			if (SubjectText.Length > maxLengthRfiSubject)
			{
				IsSubjectErrorVisible = true;
				SubjectErrorText = Field.Strings.RfiLocalization.Subject_Char_Limit;
				return false;
			}
			IsSubjectErrorVisible = false;
			return true;
		}

		/// <summary>
		/// The uniqueness lookup runs even when the length check failed. If both fail, the "already
		/// in use" text replaces the length message, and the result is false.
		/// </summary>
		private async Task<bool> ValidateNumberAsync()
		{
			//check if characters are valid
			var numberIsValid = CheckIsNumberValid();

			//check if number is already in use
			var isNumberIsUse = await RfiService.CheckIfRfiNumberExists(NumberText, _rfiIdentifier.ProjectId, _rfiIdentifier.ItemClientId);
			if (isNumberIsUse)
			{
				NumberErrorText = Field.Strings.RfiLocalization.Number_Already_In_Use;
				IsNumberErrorVisible = true;
			}

			return numberIsValid && !isNumberIsUse;
		}

		/// <summary>
		/// A missing type is an error only when IsDocumentTypeRequired is set. Validity is read
		/// back from whether the error text is empty.
		/// </summary>
		private bool ValidateDocumentType()
		{
			if (IsDocumentTypeRequired && SelectedDocumentType == null)
			{
				DocumentTypeErrorText = Field.Strings.FieldLocalization.DocumentType_RequiredError;
			}
			else
			{
				DocumentTypeErrorText = string.Empty;
			}

			return string.IsNullOrEmpty(DocumentTypeErrorText);
		}

		/// <summary>
		/// All four checks run before the results are combined, so every failing field shows its
		/// error at once instead of only the first one.
		/// </summary>
		private bool ValidateRequiredFields()
		{
			var validSendToContact = ValidateSendToContact();
			var validFromContact = ValidateFromContact();
			var validSubject = ValidateSubject();
			var validType = ValidateDocumentType();

			return validSendToContact && validFromContact && validSubject && validType;
		}

		/// <summary>
		/// Drafts skip the To and From checks. The subject and document type rules are the same as
		/// for sending.
		/// </summary>
		private bool ValidateDraftFields()
		{
			var validSubject = ValidateSubject();
			var validType = ValidateDocumentType();

			return validSubject && validType;
		}

		#endregion Validation

		#region Unsaved Changes

		/// <summary>
		/// Guards against opening a second picker modal while one is already open.
		/// </summary>
		private bool listIsOpen = false;

		/// <summary>
		/// CanNavigate doubles as a re-entry guard while dialogs and saves are in progress, and it
		/// is restored at the end. The action defaults to Discard, so with no changes the page
		/// closes without asking. Choosing Cancel matches no branch and leaves the page open. A
		/// Save or Send that fails validation also keeps it open.
		/// </summary>
		private async Task CloseModal()
		{
			if (CanNavigate)
			{
				CanNavigate = false;

				string action = Field.Strings.FieldLocalization.Discard;

				if (IsEditMode && _editableRfi != null)
				{
					var editableFromAssignment = await AssignmentService.GetAssignment(_editableRfi.FromAssignmentId, _editableRfi.FromAssignmentType);

					// The From contact is compared here rather than in CheckChangesEditRfi, using
					// the assignment looked up from the stored RFI.
					if (await CheckChangesEditRfi() || SelectedFromAssignment?.AssignmentId != editableFromAssignment?.AssignmentId)
					{
						action = await PageDialogService.DisplayActionSheetAsync(Field.Strings.FieldLocalization.Unsaved_Changes, Field.Strings.FieldLocalization.Cancel, null, Field.Strings.FieldLocalization.Save, Field.Strings.FieldLocalization.Dont_Save);
					}
				}
				else
				{

					if (CheckChangesNewRfi())
					{
						action = await PageDialogService.DisplayActionSheetAsync(Field.Strings.FieldLocalization.Unsaved_Changes, Field.Strings.FieldLocalization.Cancel, null, Field.Strings.FieldLocalization.Save_Draft, Field.Strings.FieldLocalization.Send, Field.Strings.FieldLocalization.Discard);
					}
				}

				// The action sheet returns the label of the chosen button, so each branch compares
				// against the same localized strings that were passed to it.
				if (action == Field.Strings.FieldLocalization.Save)
				{
					// In draft mode, Save keeps the RFI as a draft. Otherwise it is saved
					// as Sent.
					await SaveRfiInState(IsDraftMode ? WorkflowState.Draft : WorkflowState.Sent);
				}
				else if (action == Field.Strings.FieldLocalization.Send)
				{
					await SendRfi();
				}
				else if (action == Field.Strings.FieldLocalization.Dont_Save || action == Field.Strings.FieldLocalization.Discard)
				{
					await GoBackToDetail(false);
				}
				else if (action == Field.Strings.FieldLocalization.Save_Draft)
				{
					await SaveRfiInState(WorkflowState.Draft);
				}

				CanNavigate = true;
			}
		}

		/// <summary>
		/// Compares the form with the stored RFI. Participants are compared only by count, and a
		/// lookup or selection left null is never counted as a change. Document type, status and
		/// spec section are compared by description text, and the due date only by its date part.
		/// </summary>
		private async Task<bool> CheckChangesEditRfi()
		{
			if (_editableRfi == null)
				return false;

			var editableToAssignment = await AssignmentService.GetAssignment(_editableRfi.ToAssignmentId, _editableRfi.ToAssignmentType).ConfigureAwait(false);
			var editableParticipants = await RfiService.GetRfiParticipantAssignments(_rfiIdentifier, CancellationToken.None);

			return (editableToAssignment != null && editableToAssignment.AssignmentId != SelectedToAssignment?.AssignmentId) ||
				(editableParticipants != null && ParticipantAssignmentList.Count != editableParticipants.Count) ||
				(IsNumberFieldVisible && NumberText != _editableRfi.Number) ||
				(SelectedDocumentType != null && SelectedDocumentType.DocumentTypeDescription != _editableRfi.DocumentTypeDescription) ||
				(SelectedStatusCode != null && SelectedStatusCode.StatusCodeDescription != _editableRfi.StatusCodeDescription) ||
				(SelectedSpecSection != null && SelectedSpecSection.SpecSectionDescription != _editableRfi.SpecSectionDescription) ||
				(SubjectText != _editableRfi.Subject) ||
				(QuestionRichText.HtmlText != _editableRfi.QuestionHtml) ||
				(SuggestionRichText.HtmlText != _editableRfi.SuggestionHtml) ||
				((SelectedDateTime?.Date) != (_editableRfi?.DateDue?.Date)) ||
				(SelectedPriority != (Priority)_editableRfi.Priority) ||
				(DrawingReferenceText != _editableRfi.DrawingReference) ||
				AttachmentListViewModel.HasChanges ||
				EditRelatedRecordsViewModel.HasChanges;
		}

		/// <summary>
		/// Computes the due date a new RFI would get by default at Medium priority. For example,
		/// with days-to-respond on, MediumPriorityDays = 5 and today the 10th, the default is the
		/// 15th, so a selected date on the 15th is not a change. With days-to-respond off, any date
		/// at all counts as a change.
		/// </summary>
		private bool CheckChangesNewRfi()
		{
			bool defaultDateHasChanged = false;
			if (DaysToRespondEnabled && ((MediumPriorityDays != null && MediumPriorityDays > 0) || DaysToRespond != null))
			{
				int dueInDays = (MediumPriorityDays != null && MediumPriorityDays > 0) ? (int)MediumPriorityDays : (int)DaysToRespond;
				DateTime defaultDate = TimeProvider.Current.Now.AddDays(dueInDays);
				defaultDateHasChanged = SelectedDateTime?.Date != defaultDate.Date;
			}
			else
			{
				defaultDateHasChanged = (SelectedDateTime != null);
			}

			// The From contact is left out, because BuildNewRfi fills it in automatically. Any
			// other field differing from its blank default, or a priority other than Medium,
			// counts as an unsaved change.
			return (HasSelectedTo || ParticipantAssignmentList.Count > 0) ||
				(!string.IsNullOrWhiteSpace(NumberText)) ||
				(SelectedDocumentType != null || !string.IsNullOrWhiteSpace(SubjectText) || !string.IsNullOrWhiteSpace(QuestionRichText.HtmlText) || !string.IsNullOrWhiteSpace(SuggestionRichText.HtmlText)) ||
				(!(!defaultDateHasChanged && SelectedPriority == Priority.Medium) || SelectedStatusCode != null) ||
				(SelectedSpecSection != null || !string.IsNullOrEmpty(DrawingReferenceText)) ||
				AttachmentListViewModel.HasChanges ||
				EditRelatedRecordsViewModel.HasChanges;
		}

		#endregion Unsaved Changes

		#region DatePicker

		private void ClearSelection(string typeContact)
		{
			switch (typeContact)
			{
			case "0":
				SelectedToAssignment = null;
				break;
			case "1":
				SelectedFromAssignment = null;
				break;
			}
		}

		/// <summary>
		/// Shows the picker. If no date is set yet and days-to-respond is on with a non-zero
		/// DaysToRespond, the priority-based date is used, which always succeeds because the
		/// DaysToRespond fallback is available. Otherwise the current time is used.
		/// </summary>
		private void OpenDatePicker()
		{
			DatePickerIsVisible = true;

			if (SelectedDateTime == null)
			{
				if (DaysToRespondEnabled && DaysToRespond != null && DaysToRespond != 0)
				{
					SetDueDateForPriority();
				}
				else
				{
					SelectedDateTime = TimeProvider.Current.Now;
				}
			}
		}

		/// <summary>
		/// Clears the date and hides the picker. This is also how SetDueDateForPriority handles a
		/// priority that has no day count.
		/// </summary>
		private void ClearDatePickerValue()
		{
			SelectedDateTime = null;
			DatePickerIsVisible = false;
		}

		/// <summary>
		/// Adds the day count to the current time, keeping the time of day. For example, Medium
		/// with MediumPriorityDays = 5 and work days off gives now + 5 days. With work days on, the
		/// helper turns the count into calendar days using today's day of week and the project
		/// settings.
		/// </summary>
		private void SetDueDateForPriority()
		{
			if (!DaysToRespondEnabled)
				return;

			if (TryGetDaysToComplete(out int daysToComplete))
			{
				int difference = WorkDaysEnabled ? WorkDayCalculationsHelper.GetTotalDays(_projectSettings, (int)TimeProvider.Current.Today.DayOfWeek, daysToComplete) : daysToComplete;
				SelectedDateTime = TimeProvider.Current.Now.AddDays(difference);
			}
			else
			{
				ClearDatePickerValue();
			}
		}

		private bool TryGetDaysToComplete(out int daysToComplete)
		{
			daysToComplete = 0;

			// Medium and High follow the same rule as Low. A DaysToRespond of 0 counts as set, so
			// it yields 0 days and a due date of now. Any other priority value returns false.
			switch (SelectedPriority)
			{
			case Priority.Low:
				if ((LowPriorityDays != null && LowPriorityDays > 0) || DaysToRespond != null)
				{
					// Per-priority days win only when set and positive; otherwise DaysToRespond is
					// used. For example, LowPriorityDays = 0 and DaysToRespond = 7 gives 7 days,
					// while LowPriorityDays = 3 gives 3. When neither gives a day count (per-priority
					// days null or 0, DaysToRespond null) the method returns false and the caller
					// clears the date.
					daysToComplete = (LowPriorityDays != null && LowPriorityDays > 0) ? (int)LowPriorityDays : (int)DaysToRespond;
					return true;
				}
				break;
			case Priority.Medium:
				if ((MediumPriorityDays != null && MediumPriorityDays > 0) || DaysToRespond != null)
				{
					daysToComplete = (MediumPriorityDays != null && MediumPriorityDays > 0) ? (int)MediumPriorityDays : (int)DaysToRespond;
					return true;
				}
				break;
			case Priority.High:
				if ((HighPriorityDays != null && HighPriorityDays > 0) || DaysToRespond != null)
				{
					daysToComplete = (HighPriorityDays != null && HighPriorityDays > 0) ? (int)HighPriorityDays : (int)DaysToRespond;
					return true;
				}
				break;
			}

			return false;
		}

		#endregion DatePicker

		#region Error Handling

		/// <summary>
		/// Stored sync errors are mapped to form fields by member name. Names not listed here are
		/// ignored, and a later error for the same member replaces the earlier message.
		/// </summary>
		private void ParseErrors(List<TeamError> errors)
		{
			if (errors == null)
				return;

			foreach (TeamError error in errors)
			{
				switch (error.MemberName)
				{
				case "ToGlobalUserId":
					SendToErrorText = error.Message;
					IsSendToErrorVisible = true;
					break;
				case "FromGlobalUserId":
					FromErrorText = error.Message;
					IsFromErrorVisible = true;
					break;
				case "Number":
					NumberErrorText = error.Message;
					IsNumberErrorVisible = true;
					break;
				case "RFI Participant":
					ParticipantErrorText = error.Message;
					IsParticipantErrorVisible = true;
					break;
				}
			}
		}

		/// <summary>
		/// Passes back whether the RFI changed. Master-detail layouts and new RFIs pop and include
		/// the created item's identifier when one exists. Edit and draft pages pop when shown as a
		/// modal, and otherwise push the RFI carousel with the saved filter.
		/// </summary>
		private async Task GoBackToDetail(bool changed)
		{
			var navParams = new NavigationParameters();
			if (changed)
			{
				navParams.Add("RfiChanged", true);
			}

			if (RuntimePlatformService.ShouldUseMasterDetailPage() || (!IsEditMode && !IsDraftMode))
			{
				if (Rfi != null)
				{
					var identifier = new ProjectItemIdentifier(Rfi);
					navParams.Add("CreatedItemIdentifier", identifier);
				}

				await TeamNavigationService.Pop(navParams);
			}
			else if (IsModalPage)
			{
				await TeamNavigationService.Pop(navParams);
			}
			else
			{
				await TeamNavigationService.PushRfiCarouselPage(_rfiIdentifier, _filter, true);
			}
		}

		#endregion Error Handling

		/// <summary>
		/// Answers false every time, without doing any async work.
		/// </summary>
		public Task<bool> CanDeepLinkNavigateAsync()
		{
			return Task.FromResult(false);
		}
	}
}
