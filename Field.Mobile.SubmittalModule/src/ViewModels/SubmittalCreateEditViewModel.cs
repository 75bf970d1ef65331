/*
 * Runs a form that either builds a new submittal or edits a stored one. Initialize loads the
 * custom labels, document types, packages, the package permission and both settings objects. It
 * may then queue values saved at app suspension, and picks create or edit setup from a navigation
 * key. Choices made on selection and rich-text screens come back through OnNavigatedTo, where
 * participant picks are checked against the other role slots before they are kept. Due dates are
 * filled forward from today on a fresh create, or backward from the due-on-site date when the date
 * commands run. Saving copies the form into a Submittal, hands it and the three participant lists
 * to the submittal service, and navigates away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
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
using Field.Mobile.SubmittalModule.Extensions;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// TeamNavigationService, StateRestoreService, PageDialogService, RuntimePlatformService and
    /// IsModalPage are used below but are not declared in this class. The class holds no lock. Its
    /// async steps resume on whatever thread ConfigureAwait(false) leaves them on, and only a few
    /// places queue work to the main thread with BeginInvokeOnMainThread.
    /// </summary>
    public class SubmittalCreateEditViewModel : BaseNavigationAwareViewModel<ISubmittalNavigationService>, IConfirmDeepLinkNavigationAsync
    {
        #region Dependencies
        /// <summary>
        /// These fields are filled through the [Dependency] properties below, which Unity sets by
        /// property injection after the constructor has run. They are therefore still null during
        /// construction. Initialize is the first method here that reads them.
        /// </summary>
        private ISubmittalService _submittalService;
        private IAssignmentService _assignmentService;
        private IProjectService _projectService;
        private IPackageService _packageService;
        private ISubmittalRoleService _submittalRoleService;
        private ISubmittalCustomResourceService _submittalCustomResourceService;
        private IDialogService _dialogService;

        /// <summary>
        /// Every dependency setter works the same way. An equal value returns early with no notice,
        /// and a new value is stored and then announced through RaisePropertyChanged.
        /// </summary>
        [Dependency]
        public ISubmittalService SubmittalService
        {
            get => _submittalService;
            set
            {
                if (Equals(_submittalService, value)) return;
                _submittalService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IAssignmentService AssignmentService
        {
            get => _assignmentService;
            set
            {
                if (Equals(_assignmentService, value)) return;
                _assignmentService = value;
                RaisePropertyChanged();
            }
        }
        
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged();
            }
        }
        
        [Dependency]
        public IPackageService PackageService
        {
            get => _packageService;
            set
            {
                if (Equals(_packageService, value)) return;
                _packageService = value;
                RaisePropertyChanged();
            }
        }
        
        [Dependency]
        public ISubmittalRoleService SubmittalRoleService
        {
            get => _submittalRoleService;
            set
            {
                if (Equals(_submittalRoleService, value)) return;
                _submittalRoleService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public ISubmittalCustomResourceService SubmittalCustomResourceService
        {
            get => _submittalCustomResourceService;
            set
            {
                if (Equals(_submittalCustomResourceService, value)) return;
                _submittalCustomResourceService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IDialogService DialogService
        {
            get => _dialogService;
            set
            {
                if (Equals(_dialogService, value)) return;
                _dialogService = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// The three participant collections are readonly and never replaced, only cleared and
        /// refilled, so a view bound to one keeps the same instance for the life of the page.
        /// Restore, edit loading and the validators all write into these same instances.
        /// </summary>
        private readonly ObservableCollection<Assignment> _additionalReviewers = new ObservableCollection<Assignment>();
        public ObservableCollection<Assignment> AdditionalReviewers
        {
            get { return _additionalReviewers; }
        }

        private readonly ObservableCollection<Assignment> _additionalApprovers = new ObservableCollection<Assignment>();
        public ObservableCollection<Assignment> AdditionalApprovers
        {
            get { return _additionalApprovers; }
        }

        private readonly ObservableCollection<Assignment> _ccList = new ObservableCollection<Assignment>();
        public ObservableCollection<Assignment> CCList
        {
            get { return _ccList; }
        }

        /// <summary>
        /// Only SetupViewModelForCreate assigns this rule. In edit mode it stays None, so
        /// IsFormValid takes the branch that requires a number and a title, and CanEditNumber keeps
        /// its starting value of true.
        /// </summary>
        private AutoNumberingRule _autoNumberingRule = AutoNumberingRule.None;
        public AutoNumberingRule AutoNumberingRule
        {
            get { return _autoNumberingRule; }
            set
            {
                if (_autoNumberingRule == value) return;
                _autoNumberingRule = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts true so that property changes made while the form is loading do not recalculate
        /// the due dates. SetupViewModelForCreate clears it at the end. Nothing shown clears it in
        /// edit mode, so there the lead-day and due-on-site commands never recalculate.
        /// </summary>
        private bool _ignoringInitEvents = true;
        public bool IgnoringInitEvents
        {
            get { return _ignoringInitEvents; }
            set
            {
                if (_ignoringInitEvents == value) return;
                _ignoringInitEvents = value;
                // Raises change notices for the commands as well, so bindings that depend on this
                // flag re-read them.
                RaisePropertyChanged(nameof(DueOnSiteByDateSelectedCommand));
                RaisePropertyChanged(nameof(OnLeadDaysChangedCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// SetRequiredFieldVisibilityState sets this to true only under AutoNumberingRule.None.
        /// Every automatic rule turns it off.
        /// </summary>
        private bool _canEditNumber = true;
        public bool CanEditNumber
        {
            get { return _canEditNumber; }
            set
            {
                if (_canEditNumber == value) return;
                _canEditNumber = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The three required flags start at the values SetRequiredFieldVisibilityState gives under
        /// None, where only the number is required. Only create setup changes them, so in edit mode
        /// they keep these starting values.
        /// </summary>
        private bool _isSpecRequired = false;
        public bool IsSpecRequired
        {
            get { return _isSpecRequired; }
            set
            {
                if (_isSpecRequired == value) return;
                _isSpecRequired = value;
                RaisePropertyChanged();
            }
        }

        private bool _isNumberRequired = true;
        public bool IsNumberRequired
        {
            get { return _isNumberRequired; }
            set
            {
                if (_isNumberRequired == value) return;
                _isNumberRequired = value;
                RaisePropertyChanged();
            }
        }

        private bool _isTypeRequired = false;
        public bool IsTypeRequired
        {
            get { return _isTypeRequired; }
            set
            {
                if (_isTypeRequired == value) return;
                _isTypeRequired = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Initialize sets this before either setup method runs. UpdateProperties,
        /// SetReviewerAssignment, SetApproverAssignment and GoBackToDetail all branch on it.
        /// </summary>
        private CreateEditMode _mode;
        public CreateEditMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode == value) return;
                _mode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Like DueOnSiteSelectedDate and LeadDays, this setter raises notices for the two due-date
        /// command properties, because SetDueDatesBasedOnLeadDaysAndSettings reads these values.
        /// The command objects are cached, so a notice only makes bindings re-read the same
        /// instance.
        /// </summary>
        private SubmittalProjectSettings _submittalProjectSettings;
        public SubmittalProjectSettings SubmittalProjectSettings
        {
            get { return _submittalProjectSettings; }
            set
            {
                if (Equals(_submittalProjectSettings, value)) return;
                _submittalProjectSettings = value;
                RaisePropertyChanged(nameof(DueOnSiteByDateSelectedCommand));
                RaisePropertyChanged(nameof(OnLeadDaysChangedCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// In the code shown, the only reader is SetupReviewDays, which passes it to
        /// WorkDayCalculationsHelper.GetTotalDays.
        /// </summary>
        private ProjectSettings _projectSettings;
        public ProjectSettings ProjectSettings
        {
            get { return _projectSettings; }
            set
            {
                if (Equals(_projectSettings, value)) return;
                _projectSettings = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// In edit mode this holds the stored item loaded in SetupViewModelForEdit. In create mode
        /// it stays null until CreateSubmittal replaces it with a new object. SaveSubmittal,
        /// UpdateSubmittalWithViewModelProperties and AddProjectIdentiferPropertiesToSubmittal
        /// dereference it directly, while DeleteSubmittal and GoBackToDetail allow it to be null.
        /// </summary>
        private Submittal _submittal;
        public Submittal Submittal
        {
            get { return _submittal; }
            set
            {
                if (Equals(_submittal, value)) return;
                _submittal = value;
                RaisePropertyChanged();
            }
        }

        private string _rightButtonText;
        public string RightButtonText
        {
            get { return _rightButtonText; }
            set
            {
                if (string.Equals(_rightButtonText, value, StringComparison.Ordinal)) return;
                _rightButtonText = value;
                RaisePropertyChanged();
            }
        }

        private string _navigationTitle;
        public string NavigationTitle
        {
            get { return _navigationTitle; }
            set
            {
                if (string.Equals(_navigationTitle, value, StringComparison.Ordinal)) return;
                _navigationTitle = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set from a restore, from UpdateProperties, or from a returned SelectedSpecSection key.
        /// Only its Id is copied into the submittal on save, and IsSpecSectionValid checks it only
        /// under the spec-section numbering rule.
        /// </summary>
        private SpecSection _selectedSpecSection;
        public SpecSection SelectedSpecSection
        {
            get { return _selectedSpecSection; }
            set
            {
                if (Equals(_selectedSpecSection, value)) return;
                _selectedSpecSection = value;
                RaisePropertyChanged();
            }
        }

        private string _specErrorText;
        public string SpecErrorText
        {
            get { return _specErrorText; }
            set
            {
                if (string.Equals(_specErrorText, value, StringComparison.Ordinal)) return;
                _specErrorText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// IsNumberValid requires this under the None rule, and SaveSubmittal's fallback check
        /// requires it in every case. ResetSubmittalPropertiesBasedOnAutoNumberingRule blanks it
        /// under automatic numbering.
        /// </summary>
        private string _numberText;
        public string NumberText
        {
            get { return _numberText; }
            set
            {
                if (string.Equals(_numberText, value, StringComparison.Ordinal)) return;
                _numberText = value;
                RaisePropertyChanged();
            }
        }

        private string _numberErrorText;
        public string NumberErrorText
        {
            get { return _numberErrorText; }
            set
            {
                if (string.Equals(_numberErrorText, value, StringComparison.Ordinal)) return;
                _numberErrorText = value;
                RaisePropertyChanged();
            }
        }

        private bool _numberErrorVisible;
        public bool IsNumberErrorVisible
        {
            get { return _numberErrorVisible; }
            set
            {
                if (_numberErrorVisible == value) return;
                _numberErrorVisible = value;
                RaisePropertyChanged();
            }
        }

        private string _titleText;
        public string TitleText
        {
            get { return _titleText; }
            set
            {
                if (string.Equals(_titleText, value, StringComparison.Ordinal)) return;
                _titleText = value;
                RaisePropertyChanged();
            }
        }

        private string _titleErrorText;
        public string TitleErrorText
        {
            get { return _titleErrorText; }
            set
            {
                if (string.Equals(_titleErrorText, value, StringComparison.Ordinal)) return;
                _titleErrorText = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Equals on two List instances compares references. Assigning a new list with the same
        /// contents therefore still stores it and raises a notice. DocumentTypes behaves the same
        /// way.
        /// </summary>
        private List<Package> _packages;
        public List<Package> Packages
        {
            get { return _packages; }
            set
            {
                if (Equals(Packages, value)) return;
                _packages = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// On save, both the package Id, through SetPackageId, and its ClientId are copied. Each is
        /// null when no package is chosen.
        /// </summary>
        private Package _selectedPackage;
        public Package SelectedPackage
        {
            get { return _selectedPackage; }
            set
            {
                if (Equals(_selectedPackage, value)) return;
                _selectedPackage = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Loaded once in Initialize from the role service. Nothing in this class changes it
        /// afterwards.
        /// </summary>
        private bool _canCreatePackage;
        public bool CanCreatePackage
        {
            get { return _canCreatePackage; }
            set
            {
                if (_canCreatePackage == value) return;
                _canCreatePackage = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// IsTypeValid requires this only under ByProject or any rule that falls into IsFormValid's
        /// last branch. Otherwise only its Id is copied to the submittal.
        /// </summary>
        private DocumentType _selectedDocumentType;
        public DocumentType SelectedDocumentType
        {
            get { return _selectedDocumentType; }
            set
            {
                if (Equals(_selectedDocumentType, value)) return;
                _selectedDocumentType = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Loaded once in Initialize with a project id and a fixed string argument. It is then
        /// handed as the choice list to the document-type selection screen.
        /// </summary>
        private List<DocumentType> _documentTypes;
        public List<DocumentType> DocumentTypes
        {
            get { return _documentTypes; }
            set
            {
                if (Equals(DocumentTypes, value)) return;
                _documentTypes = value;
                RaisePropertyChanged();
            }
        }

        private string _documentTypeText;
        public string DocumentTypeText
        {
            get { return _documentTypeText; }
            set
            {
                if (string.Equals(_documentTypeText, value, StringComparison.Ordinal)) return;
                _documentTypeText = value;
                RaisePropertyChanged();
            }
        }

        private string _typeErrorText;
        public string TypeErrorText
        {
            get { return _typeErrorText; }
            set
            {
                if (string.Equals(_typeErrorText, value, StringComparison.Ordinal)) return;
                _typeErrorText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A null value means no description, and saving then writes null to both Description and
        /// DescriptionHtml. UpdateProperties always builds a non-null RichText here, even when the
        /// stored fields are null.
        /// </summary>
        private RichText _descriptionRichText = null;
        public RichText DescriptionRichText
        {
            get { return _descriptionRichText; }
            set
            {
                if (Equals(_descriptionRichText, value)) return;
                _descriptionRichText = value;
                RaisePropertyChanged();
            }
        }
        
        private RichText _noteRichText = null;
        public RichText NoteRichText
        {
            get { return _noteRichText; }
            set
            {
                if (Equals(_noteRichText, value)) return;
                _noteRichText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at Medium. The submittal stores the enum as its integer value, which
        /// UpdateProperties casts back to Priority.
        /// </summary>
        private Priority _selectedPriority = Priority.Medium;
        public Priority SelectedPriority
        {
            get { return _selectedPriority; }
            set
            {
                if (_selectedPriority == value) return;
                _selectedPriority = value;
                RaisePropertyChanged();
            }
        }

        private string _referenceText;
        public string ReferenceText
        {
            get { return _referenceText; }
            set
            {
                if (string.Equals(_referenceText, value, StringComparison.Ordinal)) return;
                _referenceText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Setting this recalculates nothing by itself. It only raises notices for the two command
        /// properties, and the recalculation happens when DueOnSiteByDateSelectedCommand executes.
        /// Equals compares nullable dates by value, so setting the same date again raises no
        /// notice.
        /// </summary>
        private DateTime? _dueOnSiteSelectedDate;
        public DateTime? DueOnSiteSelectedDate
        {
            get { return _dueOnSiteSelectedDate; }
            set
            {
                if (Equals(DueOnSiteSelectedDate, value)) return;
                _dueOnSiteSelectedDate = value;
                RaisePropertyChanged(nameof(DueOnSiteByDateSelectedCommand));
                RaisePropertyChanged(nameof(OnLeadDaysChangedCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each date has its own visibility flag, so a picker can be shown or hidden apart from its
        /// value. ShowPicker, ClearPicker, restore, UpdateProperties, SetupReviewDays and the
        /// back-scheduling method keep each pair in step.
        /// </summary>
        private bool _isDueOnSiteSelectedDateVisible = false;
        public bool DueOnSiteSelectedDateIsVisible
        {
            get => _isDueOnSiteSelectedDateVisible;
            set
            {
                if (_isDueOnSiteSelectedDateVisible == value) return;
                _isDueOnSiteSelectedDateVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at 0, not null, so the back-scheduling sums are not nulled out by a missing lead
        /// time.
        /// </summary>
        private short? _leadDays = 0;
        public short? LeadDays
        {
            get { return _leadDays; }
            set
            {
                // Equals boxes both short? values, so two nulls or two equal counts compare equal
                // and raise no notice.
                if (Equals(LeadDays, value)) return;
                _leadDays = value;
                RaisePropertyChanged(nameof(DueOnSiteByDateSelectedCommand));
                RaisePropertyChanged(nameof(OnLeadDaysChangedCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved to the submittal's IssueDueDate. Back-scheduling puts this date the furthest
        /// before due on site.
        /// </summary>
        private DateTime? _dueToSubmitterSelectedDate;
        public DateTime? DueToSubmitterSelectedDate
        {
            get { return _dueToSubmitterSelectedDate; }
            set
            {
                if (Equals(DueToSubmitterSelectedDate, value)) return;
                _dueToSubmitterSelectedDate = value;
                RaisePropertyChanged();
            }
        }

        private bool _isDueToSubmitterSelectedDateVisible = false;
        public bool DueToSubmitterSelectedDateIsVisible
        {
            get => _isDueToSubmitterSelectedDateVisible;
            set
            {
                if (_isDueToSubmitterSelectedDateVisible == value) return;
                _isDueToSubmitterSelectedDateVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved to the submittal's SubmitterDueDate. SetupReviewDays fills it from the submitted
        /// day count.
        /// </summary>
        private DateTime? _dueFromSubmitterSelectedDate;
        public DateTime? DueFromSubmitterSelectedDate
        {
            get { return _dueFromSubmitterSelectedDate; }
            set
            {
                if (Equals(DueFromSubmitterSelectedDate, value)) return;
                _dueFromSubmitterSelectedDate = value;
                RaisePropertyChanged();
            }
        }

        private bool _isDueFromSubmitterSelectedDateVisible = false;
        public bool DueFromSubmitterSelectedDateIsVisible
        {
            get => _isDueFromSubmitterSelectedDateVisible;
            set
            {
                if (_isDueFromSubmitterSelectedDateVisible == value) return;
                _isDueFromSubmitterSelectedDateVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved to the submittal's ReviewerDueDate. SetupReviewDays fills it from the reviewed
        /// count plus the submitted count.
        /// </summary>
        private DateTime? _dueToApproverSelectedDate;
        public DateTime? DueToApproverSelectedDate
        {
            get { return _dueToApproverSelectedDate; }
            set
            {
                if (Equals(DueToApproverSelectedDate, value)) return;
                _dueToApproverSelectedDate = value;
                RaisePropertyChanged();
            }
        }

        private bool _isDueToApproverSelectedDateVisible = false;
        public bool DueToApproverSelectedDateIsVisible
        {
            get => _isDueToApproverSelectedDateVisible;
            set
            {
                if (_isDueToApproverSelectedDateVisible == value) return;
                _isDueToApproverSelectedDateVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved to the submittal's ApproverDueDate. Back-scheduling puts it exactly LeadDays
        /// before due on site.
        /// </summary>
        private DateTime? _dueFromApproverSelectedDate;
        public DateTime? DueFromApproverSelectedDate
        {
            get { return _dueFromApproverSelectedDate; }
            set
            {
                if (Equals(DueFromApproverSelectedDate, value)) return;
                _dueFromApproverSelectedDate = value;
                RaisePropertyChanged();
            }
        }

        private bool _isDueFromApproverSelectedDateVisible = false;
        public bool DueFromApproverSelectedDateIsVisible
        {
            get => _isDueFromApproverSelectedDateVisible;
            set
            {
                if (_isDueFromApproverSelectedDateVisible == value) return;
                _isDueFromApproverSelectedDateVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Only SetupReviewDays writes the three totals, each after
        /// WorkDayCalculationsHelper.GetTotalDays converts a cumulative review-day count. They stay
        /// 0 when review days are off or the matching count is null.
        /// </summary>
        private int _totalSubmittedByDateReviewCount;
        public int TotalSubmittedByDateReviewCount
        {
            get { return _totalSubmittedByDateReviewCount; }
            set
            {
                if (_totalSubmittedByDateReviewCount == value) return;
                _totalSubmittedByDateReviewCount = value;
                RaisePropertyChanged();
            }
        }

        private int _totalReviewedByDateReviewCount;
        public int TotalReviewedByDateReviewCount
        {
            get { return _totalReviewedByDateReviewCount; }
            set
            {
                if (_totalReviewedByDateReviewCount == value) return;
                _totalReviewedByDateReviewCount = value;
                RaisePropertyChanged();
            }
        }

        private int _totalDueByDateReviewCount;
        public int TotalDueByDateReviewCount
        {
            get { return _totalDueByDateReviewCount; }
            set
            {
                if (_totalDueByDateReviewCount == value) return;
                _totalDueByDateReviewCount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True in create setup and false in edit setup.
        /// </summary>
        private bool _isSecondaryRightButtonVisible;
        public bool IsSecondaryRightButtonVisible
        {
            get { return _isSecondaryRightButtonVisible; }
            set
            {
                if (_isSecondaryRightButtonVisible == value) return;
                _isSecondaryRightButtonVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The backing field is named for the button, but the property is CanDelete. It is false in
        /// create mode and set from the role service's answer in edit mode.
        /// </summary>
        private bool _deleteButtonIsVisible;
        public bool CanDelete
        {
            get { return _deleteButtonIsVisible; }
            set
            {
                if (_deleteButtonIsVisible == value) return;
                _deleteButtonIsVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved as the submittal's downstream assignment. It is required only when the state is
        /// Issued, and create setup never gives it a default.
        /// </summary>
        private Assignment _submitterAssignment;
        public Assignment SubmitterAssignment
        {
            get { return _submitterAssignment; }
            set
            {
                if (Equals(_submitterAssignment, value)) return;
                _submitterAssignment = value;
                RaisePropertyChanged();
            }
        }

        private string _submitterErrorText;

        public string SubmitterErrorText
        {
            get { return _submitterErrorText; }
            set
            {
                if (string.Equals(_submitterErrorText, value, StringComparison.Ordinal)) return;
                _submitterErrorText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved as the submittal's item owner assignment. Create setup fills it from the project
        /// default or the current user.
        /// </summary>
        private Assignment _reviewerAssignment;
        public Assignment ReviewerAssignment
        {
            get { return _reviewerAssignment; }
            set
            {
                if (Equals(_reviewerAssignment, value)) return;
                _reviewerAssignment = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved as the submittal's upstream assignment. When no default exists it can stay null.
        /// </summary>
        private Assignment _approverAssignment;
        public Assignment ApproverAssignment
        {
            get { return _approverAssignment; }
            set
            {
                if (Equals(_approverAssignment, value)) return;
                _approverAssignment = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Has no setter and returns the same localized string on every read, so it never needs a
        /// change notice.
        /// </summary>
        public string RequiredLabel
        {
            get { return FieldLocalization.Required_Label; }
        }

        /// <summary>
        /// Loaded first in Initialize and keyed by enterprise id, while the lookups after it use
        /// project ids.
        /// </summary>
        private SubmittalCustomFieldLabels _submittalCustomFieldLabels;
        public SubmittalCustomFieldLabels SubmittalCustomFieldLabels
        {
            get => _submittalCustomFieldLabels;
            set
            {
                if (Equals(_submittalCustomFieldLabels, value)) return;
                _submittalCustomFieldLabels = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each command field starts null. Its getter below creates the command on first read and
        /// caches it, so later reads return the same instance. CompleteCommand is the exception:
        /// the setup methods assign it.
        /// </summary>
        private ICommand _dueOnSiteByDateSelectedCommand;
        private ICommand _issueCommand;
        private ICommand _openSubmitterListSelectionCommand;
        private ICommand _openReviewerListSelectionCommand;
        private ICommand _openApproverListSelectionCommand;
        private ICommand _openPackagesListSelectionCommand;
        private ICommand _openCcSelectionCommand;
        private ICommand _openAdditionalApproversSelectionCommand;
        private ICommand _openAdditionalReviewersSelectionCommand;
        private ICommand _closeCommand;
        private ICommand _completeCommand;
        private ICommand _deleteCommand;
        private ICommand _openSpecSectionList;
        private ICommand _openToDocumentTypeListCommand;
        private ICommand _clearDueOnSiteSelectedDateCommand;
        private ICommand _openDescriptionRichEditorCommand;
        private ICommand _openNoteRichEditorCommand;
        private ICommand _openDatePicker;
        private ICommand _clearDueToSubmitterSelectedDateCommand;
        private ICommand _clearDueFromSubmitterSelectedDateCommand;
        private ICommand _clearDueToApproverSelectedDateCommand;
        private ICommand _clearDueFromApproverSelectedDateCommand;
        private ICommand _onLeadDaysChangedCommand;

        /// <summary>
        /// The command wraps a synchronous method, and all guards for settings, date and init state
        /// are checked inside SetDueDatesBasedOnLeadDaysAndSettings.
        /// </summary>
        public ICommand DueOnSiteByDateSelectedCommand
        {
            get
            {
                return _dueOnSiteByDateSelectedCommand ??
                       (_dueOnSiteByDateSelectedCommand = new Command(() => SetDueDatesBasedOnLeadDaysAndSettings()));
            }
        }

        /// <summary>
        /// Issuing passes SubmittalState.Issued, so IsFormValid also demands a submitter. In either
        /// mode this goes through CreateSubmittal, which builds a new Submittal and does not update
        /// the loaded one.
        /// </summary>
        public ICommand IssueCommand
        {
            get { return _issueCommand ??
                         (_issueCommand = new Command(async () => await CreateSubmittal(SubmittalState.Issued))); }
        }

        /// <summary>
        /// The current submitter is sent as the list's selection. A choice returned under the
        /// SelectedSubmitter key is handled by ValidateAndSetSubmitterAssignment.
        /// </summary>
        public ICommand OpenSubmitterListSelectionCommand
        {
            get
            {
                return _openSubmitterListSelectionCommand ??
                       (_openSubmitterListSelectionCommand = new Command(async () =>
                       {
                           await OpenList(SelectionListType.Submitter, SubmitterAssignment);
                       }));
            }
        }

        /// <summary>
        /// A reviewer returned under SelectedReviewer is rejected if it is already an additional
        /// approver.
        /// </summary>
        public ICommand OpenReviewerListSelectionCommand
        {
            get
            {
                return _openReviewerListSelectionCommand ??
                       (_openReviewerListSelectionCommand = new Command(async () =>
                       {
                           await OpenList(SelectionListType.Reviewer, ReviewerAssignment);
                       }));
            }
        }
        
        /// <summary>
        /// An approver returned under SelectedApprover is rejected if it is already an additional
        /// reviewer.
        /// </summary>
        public ICommand OpenApproverListSelectionCommand
        {
            get
            {
                return _openApproverListSelectionCommand ??
                       (_openApproverListSelectionCommand = new Command(async () =>
                       {
                           await OpenList(SelectionListType.Approver, ApproverAssignment);
                       }));
            }
        }
        
        /// <summary>
        /// A package returned under SelectedPackage is stored with no validation.
        /// </summary>
        public ICommand OpenPackagesListSelectionCommand
        {
            get
            {
                return _openPackagesListSelectionCommand ??
                       (_openPackagesListSelectionCommand = new Command(async () =>
                       {
                           await OpenList(SelectionListType.Package, SelectedPackage);
                       }));
            }
        }

        /// <summary>
        /// The key argument must match one that UpdateSubmittalSelections checks, here
        /// SelectedParticipants, or the returned choice is ignored. ToList passes a snapshot, so
        /// the list screen works on a copy of the live collection.
        /// </summary>
        public ICommand OpenCcSelectionCommand
        {
            get
            {
                return _openCcSelectionCommand ??
                       (_openCcSelectionCommand = new Command(async () =>
                           await OpenMultiSelectList(CCList.ToList(), "SelectedParticipants", FieldLocalization.CC, SelectionListType.Participant)));
            }
        }

        /// <summary>
        /// Returns under SelectedAdditionalApprovers, which ValidateAndSetAdditionalApprovers
        /// filters before replacing the list.
        /// </summary>
        public ICommand OpenAdditionalApproversSelectionCommand
        {
            get
            {
                return _openAdditionalApproversSelectionCommand ??
                       (_openAdditionalApproversSelectionCommand = new Command(async () =>
                           await OpenMultiSelectList(AdditionalApprovers.ToList(), "SelectedAdditionalApprovers", SubmittalLocalization.AdditionalApprovers_AllCaps, SelectionListType.AdditionalApprovers)));
            }
        }

        /// <summary>
        /// Returns under SelectedAdditionalReviewers, which ValidateAndSetAdditionalReviewers
        /// filters before replacing the list.
        /// </summary>
        public ICommand OpenAdditionalReviewersSelectionCommand
        {
            get
            {
                return _openAdditionalReviewersSelectionCommand ??
                       (_openAdditionalReviewersSelectionCommand = new Command(async () =>
                           await OpenMultiSelectList(AdditionalReviewers.ToList(), "SelectedAdditionalReviewers", SubmittalLocalization.AdditionalReviewers_AllCaps, SelectionListType.AdditionalReviewers)));
            }
        }

        /// <summary>
        /// Passing false leaves out the SubmittalChanged flag. In create mode on a phone without
        /// master-detail, Submittal is still null, so GoBackToDetail pops instead of opening a
        /// carousel.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand ??
                       (_closeCommand = new Command(async () => await GoBackToDetail(false)));
            }
        }
        
        /// <summary>
        /// This stays null until a setup method assigns it, and both setups await service calls
        /// first. The setter raises a notice so a bound button picks up the new command once setup
        /// reaches that point.
        /// </summary>
        public ICommand CompleteCommand
        {
            get { return _completeCommand; }
            set
            {
                if (Equals(_completeCommand, value)) return;
                _completeCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// DeleteSubmittal asks for confirmation before anything is marked.
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return _deleteCommand ??
                         (_deleteCommand = new Command(async () => await DeleteSubmittal())); }
        }
        
        /// <summary>
        /// The current spec section is sent as the selection. A section returned under
        /// SelectedSpecSection is assigned with no validation.
        /// </summary>
        public ICommand OpenSpecSectionListCommand 
        {
            get
            {
                return _openSpecSectionList ??
                       (_openSpecSectionList = new Command(async () => await OpenList(SelectionListType.SpecSection, SelectedSpecSection)));
            }
        }
        
        public ICommand OpenToDocumentTypeListCommand
        {
            get
            {
                // The current document type is sent as the selection, and the loaded types are
                // sent as the list to choose from.
                return _openToDocumentTypeListCommand ??
                       (_openToDocumentTypeListCommand = new Command(async () => await TeamNavigationService
                           .PushSelectionListModal(_submittalIdentifier.ProjectIdentifier, SelectionListType.DocumentType, new List<object> { SelectedDocumentType }, DocumentTypes)));
            }
        }
        
        /// <summary>
        /// Each clear command fixes one SubmittalFormDatePickers value, so the five clear commands
        /// share ClearPicker.
        /// </summary>
        public ICommand ClearDueOnSiteSelectedDateCommand
        {
            get
            {
                return _clearDueOnSiteSelectedDateCommand ??
                       (_clearDueOnSiteSelectedDateCommand = new Command(() => ClearPicker(SubmittalFormDatePickers.DueOnSiteBy)));
            }
        }
        
        /// <summary>
        /// DescriptionRichTextString is the key the editor's result returns under. The
        /// null-conditional sends null HTML when there is no description yet.
        /// </summary>
        public ICommand OpenDescriptionRichEditorCommand
        {
            get
            {
                return _openDescriptionRichEditorCommand ??
                       (_openDescriptionRichEditorCommand = new Command(async () => await OpenRichTextEditor(DescriptionRichText?.HtmlText, "DescriptionRichTextString")));
            }
        }
        
        public ICommand OpenNoteRichEditorCommand
        {
            get
            {
                return _openNoteRichEditorCommand ??
                       (_openNoteRichEditorCommand = new Command(async () => await OpenRichTextEditor(NoteRichText?.HtmlText, "NoteRichTextString")));
            }
        }
        
        /// <summary>
        /// Unlike the other commands, this one takes the picker enum as its parameter, so one
        /// command opens all five pickers.
        /// </summary>
        public ICommand OpenDatePicker
        {
            get
            {
                return _openDatePicker ??
                       (_openDatePicker = new Command<SubmittalFormDatePickers>((SubmittalFormDatePickers datePicker) => ShowPicker(datePicker)));
            }
        }
        
        public ICommand ClearDueToSubmitterSelectedDateCommand
        {
            get
            {
                return _clearDueToSubmitterSelectedDateCommand ??
                       (_clearDueToSubmitterSelectedDateCommand = new Command(() => ClearPicker(SubmittalFormDatePickers.DueToSubmitter)));
            }
        }
        
        public ICommand ClearDueFromSubmitterSelectedDateCommand
        {
            get
            {
                return _clearDueFromSubmitterSelectedDateCommand ??
                       (_clearDueFromSubmitterSelectedDateCommand = new Command(() => ClearPicker(SubmittalFormDatePickers.DueFromSubmitter)));
            }
        }
        
        public ICommand ClearDueToApproverSelectedDateCommand
        {
            get
            {
                return _clearDueToApproverSelectedDateCommand ??
                       (_clearDueToApproverSelectedDateCommand = new Command(() => ClearPicker(SubmittalFormDatePickers.DueToApprover)));
            }
        }
        
        public ICommand ClearDueFromApproverSelectedDateCommand
        {
            get
            {
                return _clearDueFromApproverSelectedDateCommand ??
                       (_clearDueFromApproverSelectedDateCommand = new Command(() => ClearPicker(SubmittalFormDatePickers.DueFromApprover)));
            }
        }

        /// <summary>
        /// This is a separate command from DueOnSiteByDateSelectedCommand, but both end in the same
        /// back-scheduling method.
        /// </summary>
        public ICommand OnLeadDaysChangedCommand
        {
            get
            {
                return _onLeadDaysChangedCommand ??
                       (_onLeadDaysChangedCommand = new Command(() => ModifyDueDatesBasedOnLeadDays()));
            }
        }

        /// <summary>
        /// Passed to the save so it can decide whether to navigate after a create.
        /// </summary>
        private bool _shouldNavigateAfterCreate = false;

        /// <summary>
        /// Initialize sets this once from the navigation parameters before any service call. It
        /// supplies the project, enterprise and business unit ids to every lookup, save and list
        /// screen, and its ItemClientId is sent back after a delete.
        /// </summary>
        private ProjectItemIdentifier _submittalIdentifier;

        #region Overrides

        /// <summary>
        /// Only forwards to the base class. The services above arrive afterwards through property
        /// injection.
        /// </summary>
        public SubmittalCreateEditViewModel(INavigationService navigationService,
            ISubmittalNavigationService submittalNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : 
            base(navigationService, submittalNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// The snapshot is stored under CreateSubmittalData, the same key Initialize reads on
        /// restore. It is saved in edit mode too, although the key names create.
        /// </summary>
        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();

            StateRestoreService.SaveData("CreateSubmittalData", CreateStateRestoreData());
        }
        
        /// <summary>
        /// async void is used because Prism calls Initialize and does not await it. An exception
        /// here cannot reach the caller. The ConfigureAwait(false) calls mean the property setters
        /// that follow may run off the UI thread.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            // The base class runs first, before any of this page's own loading.
            base.Initialize(parameters);

            // The identifier is needed before any service call below, since every lookup is keyed
            // by it.
            _submittalIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Submittal);
            // Each load is awaited in turn, so a slow call delays every one after it. After the
            // first ConfigureAwait(false), the setters below may raise their notices off the UI
            // thread.
            SubmittalCustomFieldLabels = await SubmittalCustomResourceService.GetSubmittalCustomFieldLabels(_submittalIdentifier.EnterpriseId).ConfigureAwait(false);
            // The second argument is a fixed string passed to the document-type query unchanged.
            DocumentTypes = await ProjectService.GetProjectDocumentTypes(_submittalIdentifier.ProjectIdentifier.ProjectId, "SBMTL").ConfigureAwait(false);
            Packages = await PackageService.GetProjectPackages(_submittalIdentifier.ProjectId).ConfigureAwait(false);
            // The permission is asked once here. CanCreatePackage is not refreshed later.
            CanCreatePackage = await SubmittalRoleService.CheckIfUserCanCreatePackages(_submittalIdentifier.ProjectId).ConfigureAwait(false);
            // This load has to finish before the setup calls below, which read these settings for
            // auto-numbering, default assignees and review days.
            SubmittalProjectSettings = await SubmittalService.GetSubmittalProjectSettings(_submittalIdentifier.ProjectId).ConfigureAwait(false);
            // Both settings objects are now loaded. Restore and both setup paths rely on them
            // being in place.
            ProjectSettings = await ProjectService.GetProjectSettings(_submittalIdentifier.ProjectId).ConfigureAwait(false);
            // The form is rebuilt from data saved at suspension, and the setup calls are told
            // about it so they do not overwrite the restored values with defaults or stored
            // values.
            var shouldStateRestore = parameters.ShouldRestoreState();

            if (shouldStateRestore)
            {
                // When nothing was saved this returns null, and the form keeps its defaults. The
                // setup call below still gets true, so default assignees and review dates are
                // skipped on that path as well.
                var submittalRestore = StateRestoreService.GetSavedStateData<CreateSubmittalStateRestoreData>("CreateSubmittalData");

                if (submittalRestore != null)
                {
                    // The restored values are applied later, on the main thread, so this can run
                    // after the setup below has already begun.
                    SetViewModelProperties(submittalRestore);
                }
            }

            // When the key is missing, the flag keeps its starting false. The value is only passed
            // on by CreateSubmittal.
            if (parameters.TryGetValue("ShouldAutoNavigate", out bool shouldAutoNav))
            {
                _shouldNavigateAfterCreate = shouldAutoNav;
            }

            // Only the key's presence counts. IsModalPage later makes GoBackToDetail pop instead
            // of opening a carousel.
            if (parameters.ContainsKey(NavParams.IsFullModal)) IsModalPage = true;  

            // The mere presence of this key picks edit mode. Its value is never read.
            if (parameters.ContainsKey("EditMode"))
            {
                // Mode is set before setup because UpdateProperties checks it when choosing
                // fallback assignees.
                Mode = CreateEditMode.Edit;
                await SetupViewModelForEdit(shouldStateRestore);
            }
            else
            {
                // The create path also sets the numbering rule and clears IgnoringInitEvents at
                // its end.
                Mode = CreateEditMode.Create;
                await SetupViewModelForCreate(shouldStateRestore);
            }
        }

        /// <summary>
        /// async void, because Prism calls this and does not await it. It runs on every arrival at
        /// the page. When no known key is present, nothing changes.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters); 

            // Selection screens return their choice through navigation parameters when this page
            // comes back into view.
            await UpdateSubmittalSelections(parameters);
        }

        /// <summary>
        /// Opening a picker always resets its date to today and replaces any earlier value. Any
        /// value not listed falls through to the due-on-site picker.
        /// </summary>
        public void ShowPicker(SubmittalFormDatePickers submittalFormDatePicker)
        {
            // Each branch shows the picker before setting the date. DateTime.Now.Date gives
            // midnight of today with a local Kind, so any earlier time of day is dropped.
            if(submittalFormDatePicker == SubmittalFormDatePickers.DueToSubmitter)
            {
                DueToSubmitterSelectedDateIsVisible = true;
                DueToSubmitterSelectedDate = DateTime.Now.Date;
            }
            else if(submittalFormDatePicker == SubmittalFormDatePickers.DueFromSubmitter)
            {
                DueFromSubmitterSelectedDateIsVisible = true;
                DueFromSubmitterSelectedDate = DateTime.Now.Date;
            }
            else if(submittalFormDatePicker == SubmittalFormDatePickers.DueToApprover)
            {
                DueToApproverSelectedDateIsVisible = true;
                DueToApproverSelectedDate = DateTime.Now.Date;
            }
            else if(submittalFormDatePicker == SubmittalFormDatePickers.DueFromApprover)
            {
                DueFromApproverSelectedDateIsVisible = true;
                DueFromApproverSelectedDate = DateTime.Now.Date;
            }
            else
            {
                // Showing the due-on-site picker does not back-schedule by itself. The other four
                // dates change only when a due-date command runs.
                DueOnSiteSelectedDateIsVisible = true;
                // Setting this date raises change notices for the due-date commands.
                DueOnSiteSelectedDate = DateTime.Now.Date;
            }
        }
        
        /// <summary>
        /// Hides the picker and nulls its date. Unmatched values clear due-on-site, like
        /// ShowPicker.
        /// </summary>
        public void ClearPicker(SubmittalFormDatePickers submittalFormDatePicker)
        {
            // Nulling the due-on-site date leaves the four dates computed from it as they were.
            // Nothing here recalculates or clears them.
            if(submittalFormDatePicker == SubmittalFormDatePickers.DueToSubmitter)
            {
                DueToSubmitterSelectedDateIsVisible = false;
                DueToSubmitterSelectedDate = null;
            }
            else if(submittalFormDatePicker == SubmittalFormDatePickers.DueFromSubmitter)
            {
                DueFromSubmitterSelectedDateIsVisible = false;
                DueFromSubmitterSelectedDate = null;
            }
            else if(submittalFormDatePicker == SubmittalFormDatePickers.DueToApprover)
            {
                DueToApproverSelectedDateIsVisible = false;
                DueToApproverSelectedDate = null;
            }
            else if(submittalFormDatePicker == SubmittalFormDatePickers.DueFromApprover)
            {
                DueFromApproverSelectedDateIsVisible = false;
                DueFromApproverSelectedDate = null;
            }
            else
            {
                DueOnSiteSelectedDateIsVisible = false;
                DueOnSiteSelectedDate = null;
            }
        }
        
        #endregion

        /// <summary>
        /// Runs on the main thread because Initialize may resume on a worker thread after
        /// ConfigureAwait(false). The three lists are appended to, not replaced, so they assume the
        /// collections are still empty.
        /// </summary>
        public void SetViewModelProperties(CreateSubmittalStateRestoreData restoredData)
        {
            // The work is queued and this method returns at once. The lambda reads restoredData
            // later, when the main thread runs it.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                SelectedSpecSection = restoredData.SelectedSpecSection;
                NumberText = restoredData.NumberText;
                TitleText = restoredData.TitleText;
                SelectedDocumentType = restoredData.SelectedDocumentType;
                SubmitterAssignment = restoredData.SubmitterAssignment;
                SelectedPackage = restoredData.SelectedPackage;
                DescriptionRichText = restoredData.DescriptionRichText;
                ReviewerAssignment = restoredData.ReviewerAssignment;
                // AddRange adds after any items already there. On a restore, edit setup skips
                // UpdateProperties, so nothing else fills these lists first.
                AdditionalReviewers.AddRange(restoredData.AdditionalReviewers);
                ApproverAssignment = restoredData.ApproverAssignment;
                AdditionalApprovers.AddRange(restoredData.AdditionalApprovers);
                CCList.AddRange(restoredData.CCList);
                SelectedPriority = restoredData.SelectedPriority;
                // Restoring the due-on-site date and LeadDays only raises command notices. The
                // four due dates come from their own saved values below, not from a new
                // calculation.
                DueOnSiteSelectedDate = restoredData.DueOnSiteSelectedDate;
                // Each picker's visibility follows whether a date was saved, so a cleared date
                // stays hidden after a restore.
                DueOnSiteSelectedDateIsVisible = DueOnSiteSelectedDate != null;
                LeadDays = restoredData.LeadDays;
                DueToSubmitterSelectedDate = restoredData.DueToSubmitterSelectedDate;
                DueToSubmitterSelectedDateIsVisible = DueToSubmitterSelectedDate != null;
                DueFromSubmitterSelectedDate = restoredData.DueFromSubmitterSelectedDate;
                DueFromSubmitterSelectedDateIsVisible = DueFromSubmitterSelectedDate != null;
                DueToApproverSelectedDate = restoredData.DueToApproverSelectedDate;
                DueToApproverSelectedDateIsVisible = DueToApproverSelectedDate != null;
                DueFromApproverSelectedDate = restoredData.DueFromApproverSelectedDate;
                DueFromApproverSelectedDateIsVisible = DueFromApproverSelectedDate != null;
                ReferenceText = restoredData.ReferenceText;
                NoteRichText = restoredData.NoteRichText;
            });
        }

        /// <summary>
        /// Lists are copied with ToList so the saved state does not change with later edits to the
        /// collections.
        /// </summary>
        public CreateSubmittalStateRestoreData CreateStateRestoreData()
        {
            // Mode, the numbering rule, the loaded lookups and both settings objects are not in
            // the snapshot. Initialize loads them again before the queued restore applies these
            // values.
            return new CreateSubmittalStateRestoreData
            {
                SelectedSpecSection = this.SelectedSpecSection,
                NumberText = this.NumberText,
                TitleText = this.TitleText,
                SelectedDocumentType = this.SelectedDocumentType,
                SubmitterAssignment = this.SubmitterAssignment,
                SelectedPackage = this.SelectedPackage,
                DescriptionRichText = this.DescriptionRichText,
                ReviewerAssignment = this.ReviewerAssignment,
                AdditionalReviewers = this.AdditionalReviewers.ToList(),
                ApproverAssignment = this.ApproverAssignment,
                AdditionalApprovers = this.AdditionalApprovers.ToList(),
                CCList = this.CCList.ToList(),
                SelectedPriority = this.SelectedPriority,
                DueOnSiteSelectedDate = this.DueOnSiteSelectedDate,
                LeadDays = this.LeadDays,
                DueToSubmitterSelectedDate = this.DueToSubmitterSelectedDate,
                DueFromSubmitterSelectedDate = this.DueFromSubmitterSelectedDate,
                DueToApproverSelectedDate = this.DueToApproverSelectedDate,
                DueFromApproverSelectedDate = this.DueFromApproverSelectedDate,
                ReferenceText = this.ReferenceText,
                NoteRichText = this.NoteRichText
            };
        }

        /// <summary>
        /// In edit mode the stored submittal is loaded first, since delete and save both use it. A
        /// state restore skips filling in the fields from the stored copy.
        /// </summary>
        public async Task SetupViewModelForEdit(bool didStateRestore)
        {
            // Loaded before anything else in edit setup. After ConfigureAwait(false), the rest may
            // run off the UI thread.
            Submittal = await SubmittalService.GetExpandedSubmittalAsync(_submittalIdentifier).ConfigureAwait(false);

            // UpdateProperties awaits without ConfigureAwait(false).
            if(!didStateRestore) await UpdateProperties(Submittal);

            // Edit mode hides the secondary button that create mode shows.
            IsSecondaryRightButtonVisible = false;

            // In edit mode Complete goes through SaveSubmittal, which writes into the loaded item,
            // instead of CreateSubmittal.
            CompleteCommand = new Command(async () => await SaveSubmittal());

            // The title is set only after the stored item and its fields are loaded.
            NavigationTitle = SubmittalLocalization.EditSubmittalItem_AllCaps;

            // Checked last and keyed by the item id, so CanDelete stays false until this answer
            // returns.
            CanDelete = await SubmittalRoleService.CheckIfUserCanDelete(_submittalIdentifier.ItemId).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Fills in the form from a stored submittal. Each id is looked up only when it is set.
        /// When no reviewer is stored in edit mode, the project default reviewer is used, or else
        /// the current user. A missing approver falls back only to the project default.
        /// </summary>
        public async Task UpdateProperties(Submittal submittal)
        {
            // The plain fields are copied first. The lookups that need service calls follow.
            NumberText = submittal.Number;
            TitleText = submittal.Title;
            // A RichText is built even when both stored fields are null. The description therefore
            // reads as present, with null HTML, and not as missing.
            DescriptionRichText = new RichText { HtmlText = submittal.DescriptionHtml, Text = submittal.Description };
            // The stored priority is an integer. The cast maps it back to the enum without
            // checking that the value is defined.
            SelectedPriority = (Priority)submittal.Priority;
            // LocalDateTime turns the stored offset value into device-local time for the picker,
            // and HasValue drives the picker's visibility.
            DueOnSiteSelectedDate = submittal.DueOnSiteDate?.LocalDateTime;
            DueOnSiteSelectedDateIsVisible = DueOnSiteSelectedDate != null;
            // A stored item with no lead days makes LeadDays null here, which changes how
            // back-scheduling treats it.
            LeadDays = submittal.LeadDays;
            DueToSubmitterSelectedDate = submittal.IssueDueDate?.LocalDateTime;
            DueToSubmitterSelectedDateIsVisible = DueToSubmitterSelectedDate != null;
            DueFromSubmitterSelectedDate = submittal.SubmitterDueDate?.LocalDateTime;
            DueFromSubmitterSelectedDateIsVisible = DueFromSubmitterSelectedDate != null;
            DueToApproverSelectedDate = submittal.ReviewerDueDate?.LocalDateTime;
            DueToApproverSelectedDateIsVisible = DueToApproverSelectedDate != null;
            DueFromApproverSelectedDate = submittal.ApproverDueDate?.LocalDateTime;
            DueFromApproverSelectedDateIsVisible = DueFromApproverSelectedDate != null;
            ReferenceText = submittal.Reference;
            NoteRichText = new RichText { HtmlText = submittal.NotesHtml, Text = submittal.Notes };
            // The three participant lists are fetched one after another before they are queued for
            // the main thread.
            var ccs = await SubmittalService.GetParticipantAssignments(_submittalIdentifier);
            var approvers = await SubmittalService.GetAdditionalApproverAssignments(_submittalIdentifier);
            var reviewers = await SubmittalService.GetAdditionalReviewerAssignments(_submittalIdentifier);
            // The lists are filled on the main thread, while this method carries on with its
            // lookups without waiting.
            Device.BeginInvokeOnMainThread(() =>
            {
                CCList.AddRange(ccs);
                AdditionalApprovers.AddRange(approvers);
                AdditionalReviewers.AddRange(reviewers);
            });

            if (submittal.SpecSectionId != null)
            {
                // An unknown id yields a null section, which the check below allows for.
                SelectedSpecSection = await ProjectService.GetSpecSectionById(submittal.SpecSectionId);
                // A spec section id that cannot be found leaves the spec section unset.
                if (SelectedSpecSection != null)
                    SelectedSpecSection.LargeText = false;
            }
                
            // Looked up only when an id is stored. Otherwise the type keeps its current value.
            if (submittal.DocumentTypeId != null)
                SelectedDocumentType = await ProjectService
                    .GetDocumentTypeById(submittal.DocumentTypeId);

            if (submittal.PackageId != null)
            {
                // Value unwraps the id, since the null case is excluded just above.
                SelectedPackage = await PackageService.GetPackage(submittal.PackageId.Value);
            }
                

            // The submitter has no fallback. A stored item without one leaves SubmitterAssignment
            // unchanged.
            if (submittal.DownstreamAssignmentId != null)
                SubmitterAssignment = await AssignmentService
                    .GetAssignment(submittal.DownstreamAssignmentId, submittal.DownstreamAssignmentType);

            if (submittal.ItemOwnerAssignmentId != null)
                ReviewerAssignment = await AssignmentService.GetAssignment(submittal.ItemOwnerAssignmentId, submittal.ItemOwnerAssignmentType);
            else
            {
                // Initialize sets Mode to Edit before SetupViewModelForEdit calls this, so on that
                // path the Mode checks hold and only the stored ids and defaults decide.
                if (Mode == CreateEditMode.Edit && SubmittalProjectSettings?.DefaultReviewerAssignmentId != null)
                {
                    ReviewerAssignment = await AssignmentService
                        .GetAssignment(SubmittalProjectSettings.DefaultReviewerAssignmentId,
                            SubmittalProjectSettings.DefaultReviewerAssignmentType);
                }
                else if (Mode == CreateEditMode.Edit)
                {
                    ReviewerAssignment = await AssignmentService.GetCurrentUserAssignment();
                }
            }
                

            // The approver follows the same order as the reviewer, minus the current-user step.
            if (submittal.UpstreamAssignmentId != null)
                ApproverAssignment = await AssignmentService.GetAssignment(submittal.UpstreamAssignmentId, submittal.UpstreamAssignmentType);
            else
            {
                if (Mode == CreateEditMode.Edit && SubmittalProjectSettings?.DefaultApproverAssignmentId != null)
                {
                    ApproverAssignment = await AssignmentService.GetAssignment(
                        SubmittalProjectSettings.DefaultApproverAssignmentId,
                        SubmittalProjectSettings.DefaultApproverAssignmentType);
                }
            }

            // Writes the field directly, so no change notice is raised.
            _submittal = submittal;
        }

        /// <summary>
        /// Runs after state restore has been scheduled. Default assignees and review dates are set
        /// only for a fresh form. Clearing IgnoringInitEvents last lets due-date recalculation
        /// start only once setup has finished.
        /// </summary>
        public async Task SetupViewModelForCreate(bool didStateRestore)
        {
            // With no settings the rule falls back to None, which makes the number required and
            // editable.
            AutoNumberingRule = SubmittalProjectSettings?.GetAutoNumberingRule() ?? AutoNumberingRule.None;

            // This must follow the rule assignment above, since it reads AutoNumberingRule.
            SetRequiredFieldVisibilityState();

            // Create mode shows the secondary button, which edit setup hides.
            IsSecondaryRightButtonVisible = true;
            
            if(!didStateRestore) 
            {
                // Submittal is still null in create mode, so SetReviewerAssignment and
                // SetApproverAssignment skip their first branch and use the project defaults.
                await SetReviewerAssignment();
                await SetApproverAssignment();
                // SetupReviewDays is synchronous and runs only after both assignees are set.
                SetupReviewDays();
            }

            // Complete saves as Draft. IssueCommand saves as Issued, which also needs a submitter.
            CompleteCommand = new Command(async () => await CreateSubmittal(SubmittalState.Draft));

            NavigationTitle = SubmittalLocalization.NewSubmittal;
            
            // New items cannot be deleted.
            CanDelete = false;
            // Setting false raises notices for both due-date commands, and from here on they
            // recalculate.
            IgnoringInitEvents = false;
        }
        
        /// <summary>
        /// Sets the default forward due dates for a new submittal. Each stage's day count builds on
        /// the stages before it, and the sum goes through WorkDayCalculationsHelper.GetTotalDays,
        /// so the total may include extra non-work days. Example: submitted 5 and reviewed 3 give
        /// reviewDaysForReviewed 8 before that conversion. A stage whose count is null is skipped
        /// and adds 0 to the stages after it.
        /// </summary>
        public void SetupReviewDays()
        {
            // With no settings, or with review days off, the three dates keep whatever restore or
            // defaults gave them.
            if (SubmittalProjectSettings != null && SubmittalProjectSettings.ReviewDaysEnabled)
            {
                // Only three dates are set here. The due-to-submitter and due-on-site dates stay
                // empty.
                var reviewDaysForSubmitted = 0;
                var reviewDaysForReviewed = 0;
                var reviewDaysForApproved = 0;
                // The weekday comes from TimeProvider, but the dates below add to DateTime.Now.
                // The time of day is therefore kept, and the two clocks can disagree.
                var currentDayOfTheWeek = (int) TimeProvider.Current.Today.DayOfWeek;

                // Example: submitted 5 passes 5 to GetTotalDays, and the date is that many
                // calendar days after now.
                if (SubmittalProjectSettings.SubmittedByDateReviewDayCount.HasValue)
                {
                    reviewDaysForSubmitted = SubmittalProjectSettings.SubmittedByDateReviewDayCount.Value;
                    DueFromSubmitterSelectedDateIsVisible = true;
                    TotalSubmittedByDateReviewCount = WorkDayCalculationsHelper.GetTotalDays(ProjectSettings,
                        currentDayOfTheWeek, reviewDaysForSubmitted);
                    DueFromSubmitterSelectedDate = DateTime.Now.AddDays(TotalSubmittedByDateReviewCount);
                }

                if (SubmittalProjectSettings.ReviewedByDateReviewDayCount.HasValue)
                {
                    // This total runs from today, so it includes the submitter's days.
                    reviewDaysForReviewed = SubmittalProjectSettings.ReviewedByDateReviewDayCount.Value +
                                            reviewDaysForSubmitted;
                    // Showing the picker before setting its date matches ShowPicker.
                    DueToApproverSelectedDateIsVisible = true;
                    TotalReviewedByDateReviewCount = WorkDayCalculationsHelper.GetTotalDays(ProjectSettings,
                        currentDayOfTheWeek, reviewDaysForReviewed);
                    DueToApproverSelectedDate = DateTime.Now.AddDays(TotalReviewedByDateReviewCount);
                }

                if (SubmittalProjectSettings.ApprovedByDateReviewDayCount.HasValue)
                {
                    // This builds on reviewDaysForReviewed. If the reviewed count is null, that
                    // value stays 0 and the submitter's days are left out of this total too.
                    reviewDaysForApproved = SubmittalProjectSettings.ApprovedByDateReviewDayCount.Value +
                                              reviewDaysForReviewed;
                    // With submitted 5, reviewed 3 and approved 2, the count passed here is 10.
                    DueFromApproverSelectedDateIsVisible = true;
                    TotalDueByDateReviewCount = WorkDayCalculationsHelper.GetTotalDays(ProjectSettings,
                        currentDayOfTheWeek, reviewDaysForApproved);
                    DueFromApproverSelectedDate = DateTime.Now.AddDays(TotalDueByDateReviewCount);
                }
            }
        }

        /// <summary>
        /// In any automatic numbering mode, typed text is blanked so the server assigns the number.
        /// </summary>
        public void ResetSubmittalPropertiesBasedOnAutoNumberingRule()
        {
            if (AutoNumberingRule != AutoNumberingRule.None)
            {
                NumberText = string.Empty;
            }
        }
        
        /// <summary>
        /// Flags are only ever set here, never reset, so a mode that does not mention a flag leaves
        /// its earlier value. Only the spec-section mode makes the spec required, and only the
        /// by-project mode makes the type required.
        /// </summary>
        public void SetRequiredFieldVisibilityState()
        {
            // Example: ByProjectAndSpecSection sets IsNumberRequired false and IsSpecRequired
            // true, leaves IsTypeRequired at its starting false, and makes CanEditNumber false.
            if (AutoNumberingRule == AutoNumberingRule.None)
            {
                IsNumberRequired = true;
            } 
            else if (AutoNumberingRule == AutoNumberingRule.ByProjectAndType)
            {
                IsNumberRequired = false;
            }
            else if (AutoNumberingRule == AutoNumberingRule.ByProjectAndSpecSection)
            {
                IsNumberRequired = false;
                IsSpecRequired = true;
            }
            else if (AutoNumberingRule == AutoNumberingRule.ByProject)
            {
                IsNumberRequired = false;
                IsTypeRequired = true;
            }

            // Any rule other than None, including ones not listed above, locks the number.
            CanEditNumber = AutoNumberingRule == AutoNumberingRule.None;
        }

        /// <summary>
        /// Reviewer order: the submittal's own reviewer first, then, in create mode only, the
        /// project default, then the current user.
        /// </summary>
        public async Task SetReviewerAssignment()
        {
            // In edit mode none of the branches after the first applies, so the reviewer is then
            // left unchanged.
            if (Submittal?.ItemOwnerAssignmentId != null)
            {
                ReviewerAssignment = await AssignmentService.GetAssignment(Submittal.ItemOwnerAssignmentId, Submittal.ItemOwnerAssignmentType).ConfigureAwait(false);
            }
            else if(Mode == CreateEditMode.Create && SubmittalProjectSettings?.DefaultReviewerAssignmentId != null)
            {
                ReviewerAssignment = await AssignmentService.GetAssignment(SubmittalProjectSettings.DefaultReviewerAssignmentId, 
                    SubmittalProjectSettings.DefaultReviewerAssignmentType).ConfigureAwait(false);
            }
            else if (Mode == CreateEditMode.Create)
            {
                // In create mode, with no project default, the reviewer becomes the current user.
                ReviewerAssignment = await AssignmentService.GetCurrentUserAssignment().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The approver has no current-user fallback, so it can stay null.
        /// </summary>
        public async Task SetApproverAssignment()
        {
            // In create mode Submittal is null, so only the project default can set the approver
            // here.
            if (Submittal?.UpstreamAssignmentId != null)
            {
                ApproverAssignment = await AssignmentService.GetAssignment(Submittal.UpstreamAssignmentId, Submittal.UpstreamAssignmentType).ConfigureAwait(false);
            }
            else if(Mode == CreateEditMode.Create && SubmittalProjectSettings?.DefaultApproverAssignmentId != null)
            {
                ApproverAssignment = await AssignmentService.GetAssignment(SubmittalProjectSettings.DefaultApproverAssignmentId,
                    SubmittalProjectSettings.DefaultApproverAssignmentType).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A submitter may not also be an additional approver or reviewer. string.Join treats the
        /// null results as empty, so an assignee in neither list gives a single space, and
        /// IsNullOrWhiteSpace counts that as no error. The CC list is cleared of the person instead
        /// of rejecting them.
        /// </summary>
        public async Task ValidateAndSetSubmitterAssignment(Assignment assignment)
        {
            // Example: an assignee A who is an additional approver gives A's message, then a
            // space, then an empty string, and the snackbar shows it. A clash with the reviewer or
            // approver is not checked here.
            var error = string.Join(" ", CheckIfInAdditionalApprovers(assignment), 
                                             CheckIfInAdditionalReviewers(assignment));

            if(string.IsNullOrWhiteSpace(error))
            {
                // The person leaves CC before becoming submitter, so they do not hold both slots.
                TryToRemoveFromCC(assignment);
                SubmitterAssignment = assignment;
            }
            else
            {
                // On error the submitter keeps its earlier value.
                await DialogService.DisplaySnackbar(error, 2750, false);
            }
        }
        
        /// <summary>
        /// A reviewer is rejected if they are an additional approver. If they are an additional
        /// reviewer or in CC, they are moved out of those lists and become the main reviewer.
        /// </summary>
        public async Task ValidateAndSetReviewerAssignment(Assignment assignment)
        {
            // The check methods return null or a non-empty message, so a plain null test is enough
            // here.
            var error = CheckIfInAdditionalApprovers(assignment);

            if(error == null)
            {
                // The person is moved out of additional reviewers and CC, not rejected.
                TryToRemoveFromAdditionalReviewers(assignment);
                TryToRemoveFromCC(assignment);
                ReviewerAssignment = assignment;
            }
            else
            {
                await DialogService.DisplaySnackbar(error, 2750, false);
            }
        }
        
        /// <summary>
        /// The mirror of the reviewer rule: a clash with the additional reviewers rejects the
        /// choice, while additional approvers and CC are cleared.
        /// </summary>
        public async Task ValidateAndSetApproverAssignment(Assignment assignment)
        {
            // A clash with the submitter or reviewer is not checked.
            var error = CheckIfInAdditionalReviewers(assignment);

            if(error == null)
            {
                TryToRemoveFromAdditionalApprovers(assignment);
                TryToRemoveFromCC(assignment);
                ApproverAssignment = assignment;
            }
            else
            {
                await DialogService.DisplaySnackbar(error, 2750, false);
            }
        }

        /// <summary>
        /// The conflicting names are reported in one snackbar, but the rest are kept. The list is
        /// replaced with the filtered selection, never merged.
        /// </summary>
        public async Task ValidateAndSetCCAssignments(List<Assignment> assignments)
        {
            // CC is not compared against itself, because the whole list is being replaced.
            var selectionsToCompare = new List<SelectionToCompare>
            {
                SelectionToCompare.Submitter,
                SelectionToCompare.Reviewer,
                SelectionToCompare.Approver,
                SelectionToCompare.AdditionalApprovers,
                SelectionToCompare.AdditionalReviewers
            };

            // Item1 is an empty string when there is no conflict, so no snackbar is shown.
            var errorAndFilteredAssignments = CheckIfAssignmentIsAlreadyAssigned(assignments, selectionsToCompare);

            if(!string.IsNullOrEmpty(errorAndFilteredAssignments.Item1))
            {
                await DialogService.DisplaySnackbar(errorAndFilteredAssignments.Item1, 2750, false);
            }

            // Clear and then AddRange, so bound views see a reset followed by the new items.
            CCList.Clear();
            CCList.AddRange(errorAndFilteredAssignments.Item2);
        }

        /// <summary>
        /// Follows the CC flow, compared against every slot except additional approvers, which this
        /// call replaces.
        /// </summary>
        public async Task ValidateAndSetAdditionalApprovers(List<Assignment> assignments)
        {
            var selectionsToCompare = new List<SelectionToCompare>
            {
                SelectionToCompare.Submitter,
                SelectionToCompare.Reviewer,
                SelectionToCompare.Approver,
                SelectionToCompare.AdditionalReviewers,
                SelectionToCompare.CC
            };

            var errorAndFilteredAssignments = CheckIfAssignmentIsAlreadyAssigned(assignments, selectionsToCompare);

            if(!string.IsNullOrEmpty(errorAndFilteredAssignments.Item1))
            {
                await DialogService.DisplaySnackbar(errorAndFilteredAssignments.Item1, 2750, false);
            }

            // Replaces the whole list with the filtered selection.
            AdditionalApprovers.Clear();
            AdditionalApprovers.AddRange(errorAndFilteredAssignments.Item2);
        }

        /// <summary>
        /// Compared against every slot except additional reviewers, which this call replaces.
        /// </summary>
        public async Task ValidateAndSetAdditionalReviewers(List<Assignment> assignments)
        {
            var selectionsToCompare = new List<SelectionToCompare>
            {
                SelectionToCompare.Submitter,
                SelectionToCompare.Reviewer,
                SelectionToCompare.Approver,
                SelectionToCompare.AdditionalApprovers,
                SelectionToCompare.CC
            };

            var errorAndFilteredAssignments = CheckIfAssignmentIsAlreadyAssigned(assignments, selectionsToCompare);

            if(!string.IsNullOrEmpty(errorAndFilteredAssignments.Item1))
            {
                await DialogService.DisplaySnackbar(errorAndFilteredAssignments.Item1, 2750, false);
            }

            // Replaces the whole list with the filtered selection.
            AdditionalReviewers.Clear();
            AdditionalReviewers.AddRange(errorAndFilteredAssignments.Item2);
        }

        /// <summary>
        /// Handles only the first key found, in this order. A return that carries several keys
        /// applies just one.
        /// </summary>
        private async Task UpdateSubmittalSelections(INavigationParameters parameters)
        {
            // Each TryGetValue also needs the stored value to be of the named type. A key with a
            // value of another type is skipped and the next key is tried.
            if (parameters.TryGetValue("SelectedSubmitter", out Assignment selectedSubmitterAssignment))
            {
                await ValidateAndSetSubmitterAssignment(selectedSubmitterAssignment);
            }
            else if (parameters.TryGetValue("SelectedReviewer", out Assignment selectedReviewerAssignment))
            {
                await ValidateAndSetReviewerAssignment(selectedReviewerAssignment);
            }
            else if (parameters.TryGetValue("SelectedApprover", out Assignment selectedApproverAssignment))
            {
                await ValidateAndSetApproverAssignment(selectedApproverAssignment);
            }
            else if (parameters.TryGetValue("SelectedParticipants", out List<Assignment> selectedCCAssignments))
            {
                await ValidateAndSetCCAssignments(selectedCCAssignments);
            }
            else if (parameters.TryGetValue("SelectedAdditionalApprovers", 
                                            out List<Assignment> selectedAdditionalApproverAssignments))
            {
                await ValidateAndSetAdditionalApprovers(selectedAdditionalApproverAssignments);
            }
            else if (parameters.TryGetValue("SelectedAdditionalReviewers", 
                                            out List<Assignment> selectedAdditionalReviewerAssignments))
            {
                await ValidateAndSetAdditionalReviewers(selectedAdditionalReviewerAssignments);
            }
            else if (parameters.TryGetValue("SelectedSpecSection", out SpecSection selectedSpecSection))
            {
                // Spec sections, document types and packages are stored with no conflict check.
                SelectedSpecSection = selectedSpecSection;
            }
            else if (parameters.TryGetValue("DescriptionRichTextString", out RichText descriptionRichText))
            {
                // Rich text with no HTML is stored as null, so an emptied editor clears the field.
                DescriptionRichText = descriptionRichText?.HtmlText is null ? null : descriptionRichText;
            }
            else if (parameters.TryGetValue("NoteRichTextString", out RichText noteRichText))
            {
                NoteRichText = noteRichText?.HtmlText is null ? null : noteRichText;
            }
            else if (parameters.TryGetValue("SelectedDocumentType", out DocumentType docType))
            {
                // SelectedDocumentType is replaced, and IsTypeValid only checks it when a save is
                // attempted.
                SelectedDocumentType = docType;
            }
            else if (parameters.TryGetValue("SelectedPackage", out Package package))
            {
                // The package chosen on the list screen is stored as given.
                SelectedPackage = package;
            }
        }

        /// <summary>
        /// Returns every error message joined together, along with the selection minus each
        /// conflicting entry. Each entry is checked in this order and drops out at its first
        /// conflict, so it adds only one message. Remove takes out only the first equal item, so an
        /// assignment listed twice in the input keeps one copy.
        /// </summary>
        public Tuple<string, List<Assignment>> CheckIfAssignmentIsAlreadyAssigned(List<Assignment> newCCSelections, 
                                                                                  List<SelectionToCompare> selectionsToCompare)
        {
            // Starts empty, so with no conflict the caller sees an empty message and skips the
            // snackbar.
            var listError = string.Empty;
            // The result is built on a copy, because removing from the list being iterated would
            // throw.
            var filteredAssignments = new List<Assignment>(newCCSelections);

            // Checks always run in this fixed order, whatever order selectionsToCompare has.
            // Example: with Approver and CC compared, and selection [A, B, C], A the approver and
            // also in CC, B in CC: A gives only the approver message, B gives the CC message, and
            // the result is [C].
            foreach (var newCC in newCCSelections)
            {
                if (selectionsToCompare.Contains(SelectionToCompare.Approver))
                {
                    var isApprover = CheckIfIsApprover(newCC);

                    if (!string.IsNullOrEmpty(isApprover))
                    {
                        listError += isApprover;
                        filteredAssignments.Remove(newCC);
                        // continue stops later checks, so one entry adds at most one message.
                        continue;
                    }
                }

                if (selectionsToCompare.Contains(SelectionToCompare.Reviewer))
                {
                    var isReviewer = CheckIfIsReviewer(newCC);

                    if (!string.IsNullOrEmpty(isReviewer))
                    {
                        listError += isReviewer;
                        filteredAssignments.Remove(newCC);
                        continue;
                    }
                }

                if (selectionsToCompare.Contains(SelectionToCompare.Submitter))
                {
                    var isSubmitter = CheckIfIsSubmitter(newCC);

                    if (!string.IsNullOrEmpty(isSubmitter))
                    {
                        listError += isSubmitter;
                        filteredAssignments.Remove(newCC);
                        continue;
                    }
                }

                if (selectionsToCompare.Contains(SelectionToCompare.AdditionalApprovers))
                {
                    var isAdditionalApprover = CheckIfInAdditionalApprovers(newCC);

                    if (!string.IsNullOrEmpty(isAdditionalApprover))
                    {
                        listError += isAdditionalApprover;
                        filteredAssignments.Remove(newCC);
                        continue;
                    }
                }

                if (selectionsToCompare.Contains(SelectionToCompare.AdditionalReviewers))
                {
                    var isAdditionalReviewer = CheckIfInAdditionalReviewers(newCC);

                    if (!string.IsNullOrEmpty(isAdditionalReviewer))
                    {
                        listError += isAdditionalReviewer;
                        filteredAssignments.Remove(newCC);
                        continue;
                    }
                }

                if (selectionsToCompare.Contains(SelectionToCompare.CC))
                {
                    var isCC = CheckIfInCC(newCC);

                    if (!string.IsNullOrEmpty(isCC))
                    {
                        listError += isCC;
                        // CC is the last check, so no continue is needed.
                        filteredAssignments.Remove(newCC);
                    }
                }
            }

            return new Tuple<string, List<Assignment>>(listError, filteredAssignments);
        }

        public string CheckIfIsSubmitter(Assignment newAssignment)
        {

            // The null check keeps an empty slot from matching. Equality is whatever
            // Assignment.Equals defines.
            if(SubmitterAssignment != null && SubmitterAssignment.Equals(newAssignment))
            {
                return GenerateAlreadyAssignedErrorMessage(newAssignment, SelectionToCompare.Submitter);
            }

            return null;
        }

        public string CheckIfIsReviewer(Assignment newAssignment)
        {

            if(ReviewerAssignment != null && ReviewerAssignment.Equals(newAssignment))
            {
                return GenerateAlreadyAssignedErrorMessage(newAssignment, SelectionToCompare.Reviewer);
            }

            return null;
        }

        public string CheckIfIsApprover(Assignment newAssignment)
        {

            if(ApproverAssignment != null && ApproverAssignment.Equals(newAssignment))
            {
                return GenerateAlreadyAssignedErrorMessage(newAssignment, SelectionToCompare.Approver);
            }

            return null;
        }

        public string CheckIfInAdditionalApprovers(Assignment newAssignment)
        {
            // Contains uses the same equality as Equals above.
            if(AdditionalApprovers.Contains(newAssignment))
            {
                return GenerateAlreadyAssignedErrorMessage(newAssignment, SelectionToCompare.AdditionalApprovers);
            }

            return null;
        }

        public string CheckIfInCC(Assignment newAssignment)
        {
            if(CCList.Contains(newAssignment))
            {
                return GenerateAlreadyAssignedErrorMessage(newAssignment, SelectionToCompare.CC);
            }

            return null;
        }

        public string CheckIfInAdditionalReviewers(Assignment newAssignment)
        {
            if(AdditionalReviewers.Contains(newAssignment))
            {
                return GenerateAlreadyAssignedErrorMessage(newAssignment, SelectionToCompare.AdditionalReviewers);
            }

            return null;
        }

        /// <summary>
        /// Remove on an ObservableCollection takes out the first equal item and raises a collection
        /// change.
        /// </summary>
        public void TryToRemoveFromAdditionalReviewers(Assignment newAssignment)
        {
            if(AdditionalReviewers.Contains(newAssignment))
            {
                AdditionalReviewers.Remove(newAssignment);
            }
        }

        public void TryToRemoveFromAdditionalApprovers(Assignment newAssignment)
        {
            if(AdditionalApprovers.Contains(newAssignment))
            {
                AdditionalApprovers.Remove(newAssignment);
            }
        }

        public void TryToRemoveFromCC(Assignment newAssignment)
        {
            if(CCList.Contains(newAssignment))
            {
                CCList.Remove(newAssignment);
            }
        }

        /// <summary>
        /// All checks run before the results are combined, so every invalid field shows its error
        /// at once. Any rule not listed falls into the by-project case, which needs a title
        /// and a document type.
        /// </summary>
        public bool IsFormValid(SubmittalState state)
        {
            // The issue check runs first and on its own, so the submitter error is set even when
            // another field is also wrong.
            var validForIssue = HasValidAssignmentForIssue(state);

            if (AutoNumberingRule == AutoNumberingRule.None)
            {
                // Example: issuing with no submitter, number "12" and an empty title sets the
                // submitter and title errors, clears the number error, and returns false.
                var validNumber = IsNumberValid();
                var validTitle = IsTitleValid();
                return validForIssue && validNumber && validTitle;
            }
            else if (AutoNumberingRule == AutoNumberingRule.ByProjectAndType)
            {
                // ByProjectAndType checks only the title and the issue rule, so neither type nor
                // spec is needed.
                return validForIssue && IsTitleValid();
            }
            else if (AutoNumberingRule == AutoNumberingRule.ByProjectAndSpecSection)
            {
                var validTitle = IsTitleValid();
                var validSpec = IsSpecSectionValid();
                return validForIssue && validTitle && validSpec;
            }
            else
            {
                // ByProject and any unlisted rule land here.
                var validTitle = IsTitleValid();
                var validType = IsTypeValid();
                return validForIssue && validTitle && validType;
            }
        }
        
        /// <summary>
        /// Every SelectionToCompare value used above has a label. Any other value throws. The
        /// message ends with a space so several can be joined in one snackbar.
        /// </summary>
        public string GenerateAlreadyAssignedErrorMessage(Assignment assignment, SelectionToCompare selectionAssignedTo)
        {
            // The chained conditionals end in a throw expression, so an unmatched value throws
            // before any text is built.
            var stringAssignedTo = selectionAssignedTo == SelectionToCompare.AdditionalApprovers ? SubmittalLocalization.AdditionalApprovers :
                selectionAssignedTo == SelectionToCompare.AdditionalReviewers ? SubmittalLocalization.AdditionalReviewers : 
                selectionAssignedTo == SelectionToCompare.CC ? SubmittalLocalization.CC :
                selectionAssignedTo == SelectionToCompare.Submitter ? SubmittalLocalization.Submitter :
                selectionAssignedTo == SelectionToCompare.Approver ? SubmittalLocalization.Approver :
                selectionAssignedTo == SelectionToCompare.Reviewer ? SubmittalLocalization.Reviewer :
                throw new InvalidOperationException();

            // Only the role label is localized. The sentence around it is built inline with the
            // assignee's name.
            return $"{assignment.Name} is already assigned to {stringAssignedTo}. ";
        }
        
        /// <summary>
        /// Only issuing (Issued) needs a submitter. Drafts always pass. The submitter error
        /// text is set but never cleared here.
        /// </summary>
        public bool HasValidAssignmentForIssue(SubmittalState submittalState)
        {
            // Any state other than Issued passes.
            if (submittalState == SubmittalState.Issued)
            {
                if (SubmitterAssignment != null)
                {
                    return true;
                }

                // The submitter error text is set here and not cleared when a later check passes.
                SubmitterErrorText = SubmittalLocalization.SubmitterRequiredText;
                return false;
            }

            return true;
        }

        public bool IsTitleValid()
        {
            // IsNullOrEmpty lets a title of only spaces pass. A valid title clears the error text
            // to null.
            var valid = !string.IsNullOrEmpty(TitleText);
            TitleErrorText = valid
                ? null
                : SubmittalLocalization.TitleErrorText;
            return valid;
        }
        
        public bool IsSpecSectionValid()
        {
            // A valid section clears SpecErrorText to null.
            var valid = SelectedSpecSection != null;
            SpecErrorText = valid ? null : SubmittalLocalization.SpecErrorText;
            return valid;
        }

        public bool IsNumberValid()
        {
            // IsNullOrEmpty lets a number of only spaces pass.
            var valid = !string.IsNullOrEmpty(NumberText);
            NumberErrorText = valid
                ? null
                : SubmittalLocalization.NumberErrorText;
            return valid;
        }

        public bool IsTypeValid()
        {
            // A chosen type clears TypeErrorText to null.
            var valid = SelectedDocumentType != null;
            TypeErrorText = valid ? null : SubmittalLocalization.TypeErrorText;
            return valid;
        }
        
        #region Navigation

        /// <summary>
        /// The key tells the editor which navigation key to return its result under.
        /// </summary>
        private async Task OpenRichTextEditor(string richText, string navParams)
        {
            await TeamNavigationService.PushRichTextEditor(richText, navParams);
        }

        /// <summary>
        /// Deep links are always refused, so a link cannot open this form directly.
        /// </summary>
        public Task<bool> CanDeepLinkNavigateAsync()
        {
            // Task.FromResult gives a finished task, so the check costs nothing.
            return Task.FromResult(false);
        }

        /// <summary>
        /// The current selection is wrapped in a one-item list even when it is null, so an empty
        /// slot sends a list holding null. None of the callers shown passes listParam.
        /// </summary>
        private async Task OpenList(SelectionListType listType, object currentSelection, object listParam = null)
        {
            await TeamNavigationService.PushSelectionListModal(_submittalIdentifier.ProjectIdentifier, listType,
                new List<object> { currentSelection }, listParameter: listParam);
        }

        /// <summary>
        /// listType defaults to Participant, but all three callers pass it explicitly.
        /// </summary>
        private async Task OpenMultiSelectList(List<Assignment> currentAssignments, string backNavParamKey, string title, 
                                               SelectionListType listType = SelectionListType.Participant)
        {
            await TeamNavigationService.PushParticipantListModal(_submittalIdentifier.ProjectIdentifier, currentAssignments, title, backNavParamKey, listType);
        }

        /// <summary>
        /// A submittal whose send failed is checked with the full rules for its state. Otherwise
        /// only the number and title are required, whatever the numbering rule.
        /// </summary>
        public async Task SaveSubmittal()
        {
            // Example: an item with a send error, state Issued and no submitter fails the full
            // check. With a number and title present it still saves through the else branch.
            var canSave = false;
            
            // If the full check fails, the code falls through to the number-and-title check, which
            // can still allow the save.
            if (Submittal.HasSendError && IsFormValid(Submittal.State))
            {
                canSave = true;
            }
            else
            {
                var validNumber = IsNumberValid();
                var validTitle = IsTitleValid();

                if (validNumber && validTitle)
                {
                    canSave = true;
                }
            }
            
            if (canSave)
            {
                // The form is copied in first, so the service receives the edited values.
                UpdateSubmittalWithViewModelProperties();
                // The participant lists are passed separately from the submittal, as copies.
                await SubmittalService.SaveSubmittalAsync(Submittal, CCList.ToList(),
                    AdditionalApprovers.ToList(), AdditionalReviewers.ToList());
                // true adds the SubmittalChanged flag for the page returned to.
                await GoBackToDetail(true);
            }
        }

        /// <summary>
        /// After confirmation the submittal is marked for deletion for sync. The telemetry events
        /// bracket the call. The pop runs on the main thread because ConfigureAwait(false) may
        /// leave this on a worker thread.
        /// </summary>
        public async Task DeleteSubmittal()
        {
            // DisplayAlertAsync returns true only when the Delete button is chosen. Cancel returns
            // false and nothing happens.
            var delete = await PageDialogService.DisplayAlertAsync(string.Empty, SubmittalLocalization.DeleteSubmittalConfirmation,
                FieldLocalization.Delete, FieldLocalization.Cancel);

            if (delete)
            {
                Submittal?.AddTelemetryEvent("ItemDetail", SubmittalConstants.DeletingSubmittal);
                // Nothing is removed here. The item is only marked, and the telemetry events
                // around the call record before and after.
                await SubmittalService.MarkSubmittalForDeletion(Submittal).ConfigureAwait(false);
                Submittal?.AddTelemetryEvent("ItemDetail", SubmittalConstants.DeletedSubmittal);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The client id goes back so the previous page can drop the deleted item.
                    await TeamNavigationService.Pop(new NavigationParameters
                    {
                        { "SubmittalDeleted", _submittalIdentifier.ItemClientId }
                    });
                });
            }
        }
        
        #endregion
        /// <summary>
        /// Copies the form into Submittal, which must not be null. Any assignment type other than
        /// User, including a null assignee, is stored as Group.
        /// </summary>
        public void UpdateSubmittalWithViewModelProperties()
        {
            // The rest of the method copies each form field into Submittal, using null when the
            // field is empty.
            Submittal.SpecSectionId = SelectedSpecSection?.Id;
            Submittal.Title = TitleText;
            Submittal.Number = NumberText;
            Submittal.DocumentTypeId = SelectedDocumentType?.Id;
            Submittal.DownstreamAssignmentId = SubmitterAssignment?.AssignmentId;
            // Example: a User assignee stays User, while a group assignee or a null one becomes
            // Group.
            Submittal.DownstreamAssignmentType = SubmitterAssignment?.AssignmentType == AssignmentType.User
                ? AssignmentType.User
                : AssignmentType.Group;
            Submittal.UpstreamAssignmentId = ApproverAssignment?.AssignmentId;
            Submittal.UpstreamAssignmentType = ApproverAssignment?.AssignmentType == AssignmentType.User
                ? AssignmentType.User
                : AssignmentType.Group;
            Submittal.ItemOwnerAssignmentId = ReviewerAssignment?.AssignmentId;
            Submittal.ItemOwnerAssignmentType = ReviewerAssignment?.AssignmentType == AssignmentType.User
                ? AssignmentType.User
                : AssignmentType.Group;
            // SetPackageId maps a missing package to null and otherwise returns its Id.
            Submittal.PackageId = SetPackageId();
            Submittal.PackageClientId = SelectedPackage?.ClientId;
            Submittal.Description = DescriptionRichText?.Text;
            Submittal.DescriptionHtml = DescriptionRichText?.HtmlText;
            Submittal.Priority = (int)SelectedPriority;
            // The picker's DateTime is implicitly converted to DateTimeOffset with the device's
            // local offset.
            Submittal.DueOnSiteDate = DueOnSiteSelectedDate;
            // LeadDays is stored as is, including null.
            Submittal.LeadDays = LeadDays;
            Submittal.IssueDueDate = DueToSubmitterSelectedDate;
            Submittal.SubmitterDueDate = DueFromSubmitterSelectedDate;
            Submittal.ReviewerDueDate = DueToApproverSelectedDate;
            Submittal.ApproverDueDate = DueFromApproverSelectedDate;
            Submittal.Reference = ReferenceText;
            Submittal.Notes = NoteRichText?.Text;
            Submittal.NotesHtml = NoteRichText?.HtmlText;
            // Local time is used for both the updated and created stamps.
            Submittal.UpdatedDateTime = DateTime.Now;
        }

        /// <summary>
        /// Gives the package id as a nullable value, so a missing package stores no id.
        /// </summary>
        public int? SetPackageId()
        {
            if (SelectedPackage == null) return null;
            return SelectedPackage.Id;
        }
        
        /// <summary>
        /// A brand-new Submittal is built on every call, so a second tap before navigation creates
        /// another item.
        /// </summary>
        public async Task CreateSubmittal(SubmittalState state)
        {
            // When validation fails, the error texts set by the checks stay on screen and nothing
            // is saved.
            if (IsFormValid(state))
            {
                    
                // A new object replaces Submittal and raises a notice. In edit mode this also
                // drops the loaded item from the form.
                Submittal = new Submittal()
                {
                    ProjectId = _submittalIdentifier.ProjectId,
                    EnterpriseId = _submittalIdentifier.EnterpriseId,
                    BusinessUnitId = _submittalIdentifier.BusinessUnitId
                };
                // CreatedDateTime and UpdatedDateTime read the clock separately, so they can
                // differ slightly.
                Submittal.CreatedDateTime = DateTime.Now;
                UpdateSubmittalWithViewModelProperties();
                // This repeats the identifier values already set in the initializer.
                AddProjectIdentiferPropertiesToSubmittal();
                // State is set after the form copy, so the copy cannot overwrite it.
                Submittal.State = state;
                // Every item made here is marked as the current revision.
                Submittal.IsCurrentRevision = true;
                    
                Submittal?.AddTelemetryEvent("ItemDetail", SubmittalConstants.SendingSubmittal);
                // The auto-navigate flag is passed only on create. SaveSubmittal leaves it out.
                await SubmittalService.SaveSubmittalAsync(Submittal, CCList.ToList(),
                    AdditionalApprovers.ToList(), AdditionalReviewers.ToList(), _shouldNavigateAfterCreate);
                Submittal?.AddTelemetryEvent("ItemDetail", SubmittalConstants.SentSubmittal);
                // true adds SubmittalChanged. The new Submittal supplies the identifier and
                // carousel target.
                await GoBackToDetail(true);
            }
        }

        /// <summary>
        /// Copies the three ids from the navigation identifier onto Submittal, which must not be
        /// null.
        /// </summary>
        public void AddProjectIdentiferPropertiesToSubmittal()
        {
            Submittal.ProjectId = _submittalIdentifier.ProjectId;
            Submittal.EnterpriseId = _submittalIdentifier.EnterpriseId;
            Submittal.BusinessUnitId = _submittalIdentifier.BusinessUnitId;
        }

        /// <summary>
        /// Lead-day changes reuse the due-on-site calculation, with the same guards.
        /// </summary>
        public void ModifyDueDatesBasedOnLeadDays()
        {
            SetDueDatesBasedOnLeadDaysAndSettings();
        }

        /// <summary>
        /// Back-schedules every due date from the due-on-site date. Each stage is placed earlier by
        /// its own review days plus the review days of every later stage plus LeadDays. It does
        /// nothing while IgnoringInitEvents is true, when settings are missing or review days are
        /// off, or when no due-on-site date is picked. Example: submitted 5, reviewed 3, approved
        /// 2, lead 4 and due on site June 30 give due-to-submitter June 16 (14 back),
        /// due-from-submitter June 21 (9 back), due-to-approver June 24 (6 back) and
        /// due-from-approver June 26 (4 back).
        /// </summary>
        public void SetDueDatesBasedOnLeadDaysAndSettings()
        {
            // All four conditions must hold. Clearing the due-on-site date therefore stops later
            // recalculation, but the dates already computed stay.
            if (SubmittalProjectSettings != null && SubmittalProjectSettings.ReviewDaysEnabled &&
                DueOnSiteSelectedDate != null && IgnoringInitEvents == false)
            {
                // The day counts are summed as positive spans and then negated, so AddDays moves
                // each date back from the due-on-site date.
                var negativity = -1; //for making things additive subtractive
                // An unset review day count adds 0, as in SetupReviewDays. Adding a null short?
                // gives null, so if LeadDays is null the whole sum is null, GetValueOrDefault turns
                // it into 0, and that date falls on the due-on-site date itself.
                var netWorkDaysToDueToSubmitter =
                    negativity *
                    (SubmittalProjectSettings.SubmittedByDateReviewDayCount.GetValueOrDefault() +
                     SubmittalProjectSettings.ReviewedByDateReviewDayCount.GetValueOrDefault() +
                     SubmittalProjectSettings.ApprovedByDateReviewDayCount.GetValueOrDefault() + LeadDays);
                // Leaves out the submitted count, so this date is that many days after
                // due-to-submitter.
                var netWorkDaysToDueFromSubmitter =
                    negativity *
                    (SubmittalProjectSettings.ReviewedByDateReviewDayCount.GetValueOrDefault() +
                     SubmittalProjectSettings.ApprovedByDateReviewDayCount.GetValueOrDefault() + LeadDays);

                // Example: submitted 5, reviewed 3, approved null, lead 4 and due on site June 30
                // give June 18, June 23, June 26 and June 26, since approved adds 0.
                var netWorkDaysToDueToApprover = negativity *
                                                 (SubmittalProjectSettings.ApprovedByDateReviewDayCount.GetValueOrDefault() + LeadDays);

                // When LeadDays is null this date also falls on the due-on-site date.
                var netWorkDaysToDueFromApprover = negativity * LeadDays;

                // All four pickers are shown here, so the computed dates appear even for stages
                // whose picker was hidden before.
                DueToSubmitterSelectedDateIsVisible = true;
                // Showing the pickers before setting the dates matches ShowPicker.
                DueFromSubmitterSelectedDateIsVisible = true;
                DueToApproverSelectedDateIsVisible = true;
                DueFromApproverSelectedDateIsVisible = true;

                // These are calendar-day offsets. Unlike SetupReviewDays, no work-day helper is
                // used here.
                DueToSubmitterSelectedDate = DueOnSiteSelectedDate?.AddDays(netWorkDaysToDueToSubmitter.GetValueOrDefault());
                // GetValueOrDefault turns a null sum into 0, so that date equals the due-on-site
                // date.
                DueFromSubmitterSelectedDate = DueOnSiteSelectedDate?.AddDays(netWorkDaysToDueFromSubmitter.GetValueOrDefault());
                DueToApproverSelectedDate = DueOnSiteSelectedDate?.AddDays(netWorkDaysToDueToApprover.GetValueOrDefault());
                DueFromApproverSelectedDate = DueOnSiteSelectedDate?.AddDays(netWorkDaysToDueFromApprover.GetValueOrDefault());
            }
        }

        /// <summary>
        /// With a master-detail layout, or when creating on a tablet, the page pops back to the
        /// caller. Modal pages, and a create closed unsaved, also pop. Otherwise the carousel of
        /// the saved submittal replaces the form.
        /// </summary>
        private async Task GoBackToDetail(bool changed)
        {
            // Empty unless flags are added below.
            var navParams = new NavigationParameters();

            // Only saves pass true. Closing passes false.
            if (changed)
            {
                navParams.Add("SubmittalChanged", true);
            }

            // Example: a tablet without master-detail that is creating pops. In edit mode on the
            // same tablet the first test fails, and the code goes on to the modal check.
            if ((RuntimePlatformService.ShouldUseMasterDetailPage() &&
                 (Mode == CreateEditMode.Create || Mode == CreateEditMode.Edit)) ||
                ((RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Tablet) &&
                 (Mode == CreateEditMode.Create)))
            {
                //Passing in an Identifier incase thsi navigation fails and screen ends up trying to route
                if (Submittal != null)
                {
                    // For a new item this identifier comes from the submittal just created, not
                    // from the one passed in by navigation.
                    var identifier = new ProjectItemIdentifier(Submittal);
                    navParams.Add("CreatedItemIdentifier", identifier);
                }

                await TeamNavigationService.Pop(navParams);
            }
            else if (IsModalPage || Submittal == null)
            {
                await TeamNavigationService.Pop(navParams);
            }
            else
            {
                    
                // Reached in edit mode, or after a create on a phone without master-detail. The
                // identifier comes from the saved Submittal.
                await TeamNavigationService.PushSubmittalCarouselPage(new ProjectItemIdentifier(Submittal), null, true);
            }
        }
    }


}
