/*
 * Drives the detail page of one daily log. It reads the log's identity from navigation parameters,
 * loads the log through the daily log service, and then loads each child section (activities,
 * work, equipment, notes, calls, weather) to fill bound counts, totals, error flags and the post
 * button. Initialize does the first full load. OnNavigatedTo reloads a single section when a child
 * page returns with a change flag, and the event subscriptions reload sections after posts and
 * syncs. Every loader shares _dailyLogIdentifier and the single DailyLog instance and returns
 * without work while DailyLog is null, so UpdateDailyLogAsync must complete first. Several loaders
 * also move a log in the Created state to Opened once it has a server id and child entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// Shows one daily log at a time, keyed by _dailyLogIdentifier. Nearly every public property is
    /// a bound flag, count or total that the loaders recompute; each setter raises a change
    /// notification only when the value actually differs.
    /// </summary>
    public class DetailPageViewModel : DetailPageBaseViewModel<IDailyLogNavigationService>
    {
        // ReSharper disable once NotAccessedField.Local
        private static SemaphoreSlim _visibleTypesSem = new SemaphoreSlim(1);

        #region Fields and Properties

        /// <summary>
        /// The services are filled by Unity through the [Dependency] properties below, not through
        /// the constructor, so the constructor cannot use them.
        /// </summary>
        private IDailyLogService _dailyLogService;
        private IDailyLogCallsService _dailyLogCallsService;
        private IDailyLogEquipmentService _dailyLogEquipmentService;
        private IDailyLogNoteService _dailyLogNoteService;
        private IDailyLogActivityService _dailyLogActivityService;
        private IDailyLogWorkService _dailyLogWorkService;
        private IDailyLogWeatherService _dailyLogWeatherService;
        private IDailyLogRoleService _roleService;
        private IAssignmentService _assignmentService;
        private IFeatureService _featureService;
        /// <summary>
        /// Number of activity entries not pending delete; written on the main thread by
        /// UpdateActivityLogInfoAsync.
        /// </summary>
        private int _activityCount;
        /// <summary>
        /// Number of notes not pending delete; written on the main thread by UpdateNotesAsync.
        /// </summary>
        private int _noteCount;
        /// <summary>
        /// Display text of DailyLog.AssignedDate, rebuilt on each load of the log.
        /// </summary>
        private string _assignedDate;
        /// <summary>
        /// Holds the localized "today" label when the assigned date is the current day, otherwise
        /// an empty string.
        /// </summary>
        private string _today;
        /// <summary>
        /// Work summary as HTML plus plain text; null whenever the stored DescriptionHtml is null.
        /// </summary>
        private RichText _descriptionRichText;
        /// <summary>
        /// Sum of Quantity over the day's work logs; entries without a quantity add 0.
        /// </summary>
        private int _workQuantity;
        /// <summary>
        /// Quantity-weighted hours over the day's work logs.
        /// </summary>
        private double _workHours;
        private int _equipmentQuantity;
        private double _equipmentHours;
        /// <summary>
        /// Count of call log entries, not a sum of any field.
        /// </summary>
        private int _callQuantity;
        private bool _isAssignedToMe;
        /// <summary>
        /// Holds one of two localized texts, and PostDailyLog uses it to choose between marking no
        /// work and posting.
        /// </summary>
        private string _postButtonText;
        private bool _hasWorkLogs;
        /// <summary>
        /// Looked up only when the day has no work logs of its own; otherwise it is reset to false.
        /// </summary>
        private bool _hasPreviousDayWorkLogs;
        private bool _canSubmit;
        private bool _canComplete;
        private bool _canMarkNoWork;
        private bool _hasEquipmentLogs;
        private bool _hasCallLogs;
        private bool _hasPreviousDayEquipmentLogs;
        private bool _hasActivityLogs;
        private bool _hasWeatherObservations;
        private bool _hasNotes;
        private bool _isProjectEditor;
        /// <summary>
        /// True when the user can submit, mark no work or edit the project.
        /// </summary>
        private bool _canSubmitOrMarkNoWork;
        private DailyLogSectionUse _sectionUseModel;
        private bool _showActivitySection;
        private bool _showNoteSection;
        private int _weatherObservationCount;
        private int _weatherDelayCount;
        /// <summary>
        /// Set to true only by a standalone open in Initialize; the create-page navigation depends
        /// on it.
        /// </summary>
        private bool _skipMasterDetail;
        private double _tabletWidth;
        private TeamNavigationBar.LeftButtonType _leftButtonType;
        private bool _hasWeatherError;
        private bool _hasWorkError;
        private bool _hasActivityError;
        private bool _hasEquipmentError;
        private bool _hasNoteError;
        private bool _hasCallError;
        /// <summary>
        /// Mirrors PostButtonText: true only while the button shows the post text.
        /// </summary>
        private bool _canPost;
        private bool _isBotEnabled;
        private DailyLog _dailyLog;
        private Assignment _responsibleAssignment;
        private bool _isEmptyLog;
        private bool _isLogUnavailable;
        private bool _canViewLog;
        private bool _isLoading;
        /// <summary>
        /// Created lazily by the Cts property, and its token goes to every service call in this
        /// class.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Identity of the shown log. It is replaced only in Initialize with a distinct, non-empty
        /// identifier, and UpdateDailyLogAsync later fills its ItemId from the loaded log.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;
        /// <summary>
        /// Command backing fields are created on first read of the matching property and then
        /// reused.
        /// </summary>
        private DelegateCommand _updateDailyLogDetails;
        private DelegateCommand _openWeatherCommand;
        private DelegateCommand _openWorkLogCommand;
        private DelegateCommand _openEquipmentLogCommand;
        private DelegateCommand _openCallLogCommand;
        private DelegateCommand _createActivityTappedCommand;
        private DelegateCommand<DailyLogActivity> _activityTappedCommand;
        private DelegateCommand _addAccidentCommand;
        private DelegateCommand _addDeliveryCommand;
        private DelegateCommand _addVisitorCommand;
        private DelegateCommand _openNotesListCommand;
        private DelegateCommand<DailyLogNote> _noteTappedCommand;
        private DelegateCommand _addNotesCommand;
        private DelegateCommand _addSafetyCommand;
        private DelegateCommand _addQualityCommand;
        private DelegateCommand _postDailyLogCommand;
        /// <summary>
        /// A Xamarin.Forms Command&lt;bool&gt; rather than a Prism DelegateCommand, so the bound
        /// parameter must be a bool.
        /// </summary>
        private Command<bool> _addWorkSummaryCommand;
        /// <summary>
        /// Has no default; it stays null unless a host assigns it, and PostDailyLog checks it.
        /// </summary>
        private ICommand _switchToReviewCommand;
        private DelegateCommand _generatePdfCommand;

        /// <summary>
        /// Unity sets this through property injection. Setting the same instance again raises no
        /// notification.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value)) return;
                _dailyLogService = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IDailyLogCallsService DailyLogCallsService
        {
            get => _dailyLogCallsService;
            set
            {
                if (Equals(_dailyLogCallsService, value)) return;
                _dailyLogCallsService = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IDailyLogEquipmentService DailyLogEquipmentService
        {
            get => _dailyLogEquipmentService;
            set
            {
                if (Equals(_dailyLogEquipmentService, value)) return;
                _dailyLogEquipmentService = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IDailyLogNoteService DailyLogNoteService
        {
            get => _dailyLogNoteService;
            set
            {
                if (Equals(_dailyLogNoteService, value)) return;
                _dailyLogNoteService = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IDailyLogActivityService DailyLogActivityService
        {
            get => _dailyLogActivityService;
            set
            {
                if (Equals(_dailyLogActivityService, value)) return;
                _dailyLogActivityService = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IDailyLogWorkService DailyLogWorkService
        {
            get => _dailyLogWorkService;
            set
            {
                if (Equals(_dailyLogWorkService, value)) return;
                _dailyLogWorkService = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IDailyLogWeatherService DailyLogWeatherService
        {
            get => _dailyLogWeatherService;
            set
            {
                if (Equals(_dailyLogWeatherService, value)) return;
                _dailyLogWeatherService = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Supplies the complete, submit, mark-no-work and create permissions read in
        /// UpdateDailyLogAsync.
        /// </summary>
        [Dependency]
        public IDailyLogRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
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
        /// <summary>
        /// Used only for the bot feature check in UpdateDailyLogAsync.
        /// </summary>
        [Dependency]
        public IFeatureService FeatureService
        {
            get => _featureService;
            set
            {
                if (Equals(_featureService, value)) return;
                _featureService = value;
                RaisePropertyChanged();
            }
        }

        public int ActivityCount
        {
            get => _activityCount;
            set
            {
                if (_activityCount == value) return;
                _activityCount = value;
                RaisePropertyChanged();
            }
        }

        public int NoteCount
        {
            get => _noteCount;
            set
            {
                if (_noteCount == value) return;
                _noteCount = value;
                RaisePropertyChanged();
            }
        }

        public string AssignedDate
        {
            get => _assignedDate;
            set
            {
                if(string.Equals(_assignedDate, value, StringComparison.Ordinal)) return;
                _assignedDate = value;
                RaisePropertyChanged();
            }
        }

        public string Today
        {
            get => _today;
            set
            {
                if(string.Equals(_today, value, StringComparison.Ordinal)) return;
                _today = value;
                RaisePropertyChanged();
            }
        }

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
        /// Recomputed from the work logs on each work reload; when the list cannot be read, the
        /// last value is kept.
        /// </summary>
        public int WorkQuantity
        {
            get => _workQuantity;
            set
            {
                if (_workQuantity == value) return;
                _workQuantity = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Compared with == like the other numeric properties, so a recomputed total equal to the
        /// old one raises no notification.
        /// </summary>
        public double WorkHours
        {
            get => _workHours;
            set
            {
                if (_workHours == value) return;
                _workHours = value;
                RaisePropertyChanged();
            }
        }

        public int EquipmentQuantity
        {
            get => _equipmentQuantity;
            set
            {
                if (_equipmentQuantity == value) return;
                _equipmentQuantity = value;
                RaisePropertyChanged();
            }
        }

        public double EquipmentHours
        {
            get => _equipmentHours;
            set
            {
                if (_equipmentHours == value) return;
                _equipmentHours = value;
                RaisePropertyChanged();
            }
        }

        public int CallQuantity
        {
            get => _callQuantity;
            set
            {
                if (_callQuantity == value) return;
                _callQuantity = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only when the log has a responsible assignment id that equals the current user's
        /// global user id.
        /// </summary>
        public bool IsAssignedToMe
        {
            get => _isAssignedToMe;
            set
            {
                if (_isAssignedToMe == value) return;
                _isAssignedToMe = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Compared ordinally. UpdatePostButton sets it and PostDailyLog branches on it, so the
        /// text doubles as the action selector.
        /// </summary>
        public string PostButtonText
        {
            get => _postButtonText;
            set
            {
                if (string.Equals(_postButtonText, value, StringComparison.Ordinal)) return;
                _postButtonText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Written off the UI thread by UpdateWorkLogInfoAsync, and read by UpdatePostButton and
        /// GoToWorkLog.
        /// </summary>
        public bool HasWorkLogs
        {
            get => _hasWorkLogs;
            set
            {
                if (_hasWorkLogs == value) return;
                _hasWorkLogs = value;
                RaisePropertyChanged();
            }
        }

        public bool HasPreviousDayWorkLogs
        {
            get => _hasPreviousDayWorkLogs;
            set
            {
                if (_hasPreviousDayWorkLogs == value) return;
                _hasPreviousDayWorkLogs = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Permission flag from RoleService, checked against the log's ItemId.
        /// </summary>
        public bool CanSubmit
        {
            get => _canSubmit;
            set
            {
                if (_canSubmit == value) return;
                _canSubmit = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Permission flag from RoleService. In PostDailyLog it allows Submitted regardless of the
        /// current state.
        /// </summary>
        public bool CanComplete
        {
            get => _canComplete;
            set
            {
                if (_canComplete == value) return;
                _canComplete = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Permission flag from RoleService. Without it, the "no work done" action does nothing.
        /// </summary>
        public bool CanMarkNoWork
        {
            get => _canMarkNoWork;
            set
            {
                if (_canMarkNoWork == value) return;
                _canMarkNoWork = value;
                RaisePropertyChanged();
            }
        }

        public bool HasEquipmentLogs
        {
            get => _hasEquipmentLogs;
            set
            {
                if (_hasEquipmentLogs == value) return;
                _hasEquipmentLogs = value;
                RaisePropertyChanged();
            }
        }

        public bool HasCallLogs
        {
            get => _hasCallLogs;
            set
            {
                if (_hasCallLogs == value) return;
                _hasCallLogs = value;
                RaisePropertyChanged();
            }
        }

        public bool HasPreviousDayEquipmentLogs
        {
            get => _hasPreviousDayEquipmentLogs;
            set
            {
                if (_hasPreviousDayEquipmentLogs == value) return;
                _hasPreviousDayEquipmentLogs = value;
                RaisePropertyChanged();
            }
        }

        public bool HasActivityLogs
        {
            get => _hasActivityLogs;
            set
            {
                if (_hasActivityLogs == value) return;
                _hasActivityLogs = value;
                RaisePropertyChanged();
            }
        }

        public bool HasWeatherObservations
        {
            get => _hasWeatherObservations;
            set
            {
                if (_hasWeatherObservations == value) return;
                _hasWeatherObservations = value;
                RaisePropertyChanged();
            }
        }

        public bool HasNotes
        {
            get => _hasNotes;
            set
            {
                if (_hasNotes == value) return;
                _hasNotes = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Comes from the project-level create permission, not from a per-log check.
        /// </summary>
        public bool IsProjectEditor
        {
            get => _isProjectEditor;
            set
            {
                if (_isProjectEditor == value) return;
                _isProjectEditor = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Derived in UpdateDailyLogAsync rather than kept in step by the three source setters.
        /// </summary>
        public bool CanSubmitOrMarkNoWork
        {
            get => _canSubmitOrMarkNoWork;
            set
            {
                if (_canSubmitOrMarkNoWork == value) return;
                _canSubmitOrMarkNoWork = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Can be null when the service returns none; the Show flags then keep their previous
        /// values.
        /// </summary>
        public DailyLogSectionUse SectionUseModel
        {
            get => _sectionUseModel;
            set
            {
                if (Equals(_sectionUseModel, value)) return;
                _sectionUseModel = value;
                RaisePropertyChanged();
            }
        }

        public bool ShowActivitySection
        {
            get => _showActivitySection;
            set
            {
                if (_showActivitySection == value) return;
                _showActivitySection = value;
                RaisePropertyChanged();
            }
        }

        public bool ShowNoteSection
        {
            get => _showNoteSection;
            set
            {
                if (_showNoteSection == value) return;
                _showNoteSection = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Total weather observations, delays included.
        /// </summary>
        public int WeatherObservationCount
        {
            get => _weatherObservationCount;
            set
            {
                if (_weatherObservationCount == value) return;
                _weatherObservationCount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Only the observations flagged IsDelay.
        /// </summary>
        public int WeatherDelayCount
        {
            get => _weatherDelayCount;
            set
            {
                if (_weatherDelayCount == value) return;
                _weatherDelayCount = value;
                RaisePropertyChanged();
            }
        }

        public bool SkipMasterDetail
        {
            get => _skipMasterDetail;
            set
            {
                if (_skipMasterDetail == value) return;
                _skipMasterDetail = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at 740 and is widened to 2000 for a standalone open.
        /// </summary>
        public double TabletWidth
        {
            get => _tabletWidth;
            set
            {
                if (_tabletWidth == value) return;
                _tabletWidth = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts as Menu and becomes Back for a standalone open.
        /// </summary>
        public TeamNavigationBar.LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value) return;
                _leftButtonType = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Each of these error flags is true when any entry in its section has HasSendError.
        /// </summary>
        public bool HasWeatherError
        {
            get => _hasWeatherError;
            set
            {
                if (_hasWeatherError == value) return;
                _hasWeatherError = value;
                RaisePropertyChanged();
            }
        }
        public bool HasWorkError
        {
            get => _hasWorkError;
            set
            {
                if (_hasWorkError == value) return;
                _hasWorkError = value;
                RaisePropertyChanged();
            }
        }
        public bool HasActivityError
        {
            get => _hasActivityError;
            set
            {
                if (_hasActivityError == value) return;
                _hasActivityError = value;
                RaisePropertyChanged();
            }
        }
        public bool HasEquipmentError
        {
            get => _hasEquipmentError;
            set
            {
                if (_hasEquipmentError == value) return;
                _hasEquipmentError = value;
                RaisePropertyChanged();
            }
        }
        public bool HasNoteError
        {
            get => _hasNoteError;
            set
            {
                if (_hasNoteError == value) return;
                _hasNoteError = value;
                RaisePropertyChanged();
            }
        }

        public bool HasCallError
        {
            get => _hasCallError;
            set
            {
                if (_hasCallError == value) return;
                _hasCallError = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Derived by UpdatePostButton; nothing else in this class writes it.
        /// </summary>
        public bool CanPost
        {
            get => _canPost;
            set
            {
                if (_canPost == value) return;
                _canPost = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The base IsEntityActionEnabled override returns this flag, so both names are raised
        /// together when it changes.
        /// </summary>
        public bool IsBotEnabled
        {
            get => _isBotEnabled;
            set
            {
                if (_isBotEnabled == value) return;
                _isBotEnabled = value;
                // IsEntityActionEnabled has no setter of its own, so its change is raised here.
                RaisePropertyChanged(nameof(IsEntityActionEnabled));
                RaisePropertyChanged(nameof(IsBotEnabled));
            }
        }
        public override bool IsEntityActionEnabled => IsBotEnabled;

        /// <summary>
        /// The setter is private and fires only when the log is first assigned. Later loads
        /// overwrite the same instance, so UpdateDailyLogAsync raises the change itself.
        /// </summary>
        public DailyLog DailyLog
        {
            get => _dailyLog;
            private set
            {
                if (Equals(_dailyLog, value)) return;
                _dailyLog = value;
                RaisePropertyChanged();
                // Also raises IsLoading so its bindings re-read it when the log first appears.
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Loaded from the log's responsible assignment id and type on every log load.
        /// </summary>
        public Assignment ResponsibleAssignment
        {
            get => _responsibleAssignment;
            set
            {
                if (Equals(_responsibleAssignment, value)) return;
                _responsibleAssignment = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// IsEmptyLog, IsLogUnavailable and CanViewLog are always set as a set by ShowLog,
        /// ShowUnavailable and ShowCantLoad.
        /// </summary>
        public bool IsEmptyLog
        {
            get => _isEmptyLog;
            set
            {
                if (_isEmptyLog == value) return;
                _isEmptyLog = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLogUnavailable
        {
            get => _isLogUnavailable;
            set
            {
                if (_isLogUnavailable == value) return;
                _isLogUnavailable = value;
                RaisePropertyChanged();
            }
        }

        public bool CanViewLog
        {
            get => _canViewLog;
            set
            {
                if (_canViewLog == value) return;
                _canViewLog = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set true at the start of Initialize and of a return navigation, and cleared when the log
        /// loads or the return is handled.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, so every call in this class shares one
        /// token.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());
        /// <summary>
        /// Each command is built on first read and cached, so a binding always gets the same
        /// instance.
        /// </summary>
        public ICommand RefreshDetailsCommand => _updateDailyLogDetails ?? (_updateDailyLogDetails = new DelegateCommand(RefreshDetails));
        public ICommand OpenWeatherCommand => _openWeatherCommand ?? (_openWeatherCommand = new DelegateCommand(GoToWeather));
        public ICommand OpenWorkLogCommand => _openWorkLogCommand ?? (_openWorkLogCommand = new DelegateCommand(GoToWorkLog));
        public ICommand OpenEquipmentLogCommand => _openEquipmentLogCommand ?? (_openEquipmentLogCommand = new DelegateCommand(GoToEquipmentLog));
        public ICommand OpenCallLogCommand => _openCallLogCommand ?? (_openCallLogCommand = new DelegateCommand(GoToCallLog));
        public ICommand CreateActivityTappedCommand => _createActivityTappedCommand ?? (_createActivityTappedCommand = new DelegateCommand(OpenActivityView));
        public ICommand ActivityTappedCommand => _activityTappedCommand ?? (_activityTappedCommand = new DelegateCommand<DailyLogActivity>(EditActivity));
        /// <summary>
        /// The accident, delivery and visitor commands open the create page with the activity type
        /// already chosen.
        /// </summary>
        public ICommand AddAccidentCommand => _addAccidentCommand ?? (_addAccidentCommand = new DelegateCommand(() => OpenCreateEditActivityView(DailyLogActivityType.Accident)));
        public ICommand AddDeliveryCommand => _addDeliveryCommand ?? (_addDeliveryCommand = new DelegateCommand(() => OpenCreateEditActivityView(DailyLogActivityType.Delivery)));
        public ICommand AddVisitorCommand => _addVisitorCommand ?? (_addVisitorCommand = new DelegateCommand(() => OpenCreateEditActivityView(DailyLogActivityType.Visitor)));
        public ICommand OpenNotesListCommand => _openNotesListCommand ?? (_openNotesListCommand = new DelegateCommand(OpenNotesList));
        public ICommand NoteTappedCommand => _noteTappedCommand ?? (_noteTappedCommand = new DelegateCommand<DailyLogNote>(EditNote));
        /// <summary>
        /// The plain note command uses NoteIssueConcern, the type that UpdateSectionUseAsync ties
        /// to UseNoteGeneral.
        /// </summary>
        public ICommand AddNotesCommand => _addNotesCommand ?? (_addNotesCommand = new DelegateCommand(() => OpenCreateEditNotesView(DailyLogNoteType.NoteIssueConcern)));
        public ICommand AddSafetyCommand => _addSafetyCommand ?? (_addSafetyCommand = new DelegateCommand(() => OpenCreateEditNotesView(DailyLogNoteType.SafetyObservation)));
        public ICommand AddQualityCommand => _addQualityCommand ?? (_addQualityCommand = new DelegateCommand(() => OpenCreateEditNotesView(DailyLogNoteType.QualityObservation)));
        public ICommand PostDailyLogCommand => _postDailyLogCommand ?? (_postDailyLogCommand = new DelegateCommand(PostDailyLog));
        /// <summary>
        /// A true parameter opens the rich-text editor; false does nothing.
        /// </summary>
        public ICommand AddWorkSummaryCommand => _addWorkSummaryCommand ?? (_addWorkSummaryCommand = new Command<bool>(openEditor =>
        {
            if (openEditor) AddWorkSummary();
        }));
        public ICommand SwitchToReviewCommand
        {
            get => _switchToReviewCommand;
            set
            {
                if (Equals(_switchToReviewCommand, value)) return;
                _switchToReviewCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Wraps the awaited push in an async lambda because DelegateCommand takes a synchronous
        /// action.
        /// </summary>
        public ICommand GeneratePdfCommand => _generatePdfCommand ?? (_generatePdfCommand = new DelegateCommand(async () => await OpenGeneratePdfView()));

        #endregion

        /// <summary>
        /// Passes WorkItemEntityType.DailyLog to the base. Until the first load, the page shows the
        /// "no work done" label, the menu button and an empty but viewable log.
        /// </summary>
        public DetailPageViewModel(INavigationService navigationService, IDailyLogNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.DailyLog)
        {
            _today = string.Empty;
            // Starts with the label that UpdatePostButton gives a log with no content.
            _postButtonText = DailyLogLocalization.No_Work_Done;
            // Default width for the master-detail layout; Initialize widens it to 2000 when the
            // page is opened standalone.
            _tabletWidth = 740;
            _leftButtonType = TeamNavigationBar.LeftButtonType.Menu;
            // Together with the two lines after it, this matches ShowCantLoad's empty flag but
            // keeps the log view visible.
            _isEmptyLog = true;
            _isLogUnavailable = false;
            _canViewLog = true;
            // The right navigation-bar button opens the voice assistant page for this log.
            RightButtonText = "🎙";
            RightButtonCommand = new Command(OpenBotPage);
        }

        #region Base Overrides
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Set before any await so the page shows loading during the whole first load.
            IsLoading = true;

            // An "EntityTypeId" parameter marks a standalone open of the page: it gets a back
            // button, a wide layout and no master-detail, and GoToWorkLog, GoToEquipmentLog and
            // GoToCallLog then push the create page without the trailing true.
            if (parameters.ContainsKey("EntityTypeId"))
            {
                // Starts a project-level pull of daily logs, separate from the item pull started
                // further down.
                SyncManager.StartBackgroundPull<DailyLog>(false, ProjectIdentifier);
                
                SkipMasterDetail = true;
                LeftButtonType = TeamNavigationBar.LeftButtonType.Back;
                TabletWidth = 2000;
            }

            // Both identifiers are read from the parameters on every Initialize, including the
            // repeat calls that return early.
            var newIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            // A repeat Initialize for the same daily log returns early, so the section loads and
            // the background pulls run once per distinct identifier.
            var isEqual = newIdentifier.Equals(_dailyLogIdentifier);

            // An empty identifier also stops here, before it is stored or published, so
            // _dailyLogIdentifier keeps its previous value.
            if (isEqual || newIdentifier.IsEmpty()) return;

            // Stored before the publish and the pulls, because the loaders below all read this
            // field.
            _dailyLogIdentifier = newIdentifier;

            // Published only for a new, non-empty identifier.
            EventAggregator.GetEvent<ProjectItemDetailNavigatedToEvent>().Publish(_dailyLogIdentifier);

            // An ItemId of 0 means the log exists only locally, so there is nothing to pull for
            // this item yet.
            if (_dailyLogIdentifier.ItemId != 0)
            {
                SyncManager.StartBackgroundPull<DailyLog, ProjectItemIdentifier>(_dailyLogIdentifier);
            }

            // UpdateDailyLogAsync must finish first; every section loader below returns without
            // work while DailyLog is null.
            await UpdateDailyLogAsync();
            // After ConfigureAwait(false) the remaining steps may continue off the UI thread;
            // anything that touches bound state from here is either marshalled with
            // Device.BeginInvokeOnMainThread or raised directly.
            await UpdateActivityLogInfoAsync().ConfigureAwait(false);
            await UpdateWorkLogInfoAsync().ConfigureAwait(false);
            await UpdateEquipmentLogsAsync().ConfigureAwait(false);
            await UpdateNotesAsync().ConfigureAwait(false);
            await UpdateCallLogsAsync().ConfigureAwait(false);
            // Weather loads last. Each loader ends with UpdatePostButton, so the button settles
            // after this final load.
            await UpdateWeatherInfoAsync().ConfigureAwait(false);

            // Relies on Cts having been created by the loads above; _cts is read directly here, so
            // this line needs an earlier Cts access to avoid a null reference.
            var previousDailyLog = await DailyLogService.GetPreviousDailyLog(DailyLog, _cts.Token);

            // A null result, meaning no earlier log was found, starts no extra pull.
            if (previousDailyLog != null)
            {
                SyncManager.StartBackgroundPull<DailyLog, ProjectItemIdentifier>(new ProjectItemIdentifier(previousDailyLog));
            }

            // Reached only on the full path; the early return above skips this publish.
            EventAggregator.GetEvent<ViewModelInitializationCompletedEvent>().Publish();            
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A fresh navigation is handled by Initialize; this method only reacts to returning
            // from a child page.
            if (IsNewNavigation(parameters)) return;

            // Every path below ends by clearing IsLoading, except the branch that starts a refresh
            // pull.
            IsLoading = true;
            // Raised by name, so bindings that use DescriptionHtml re-read it on every return.
            RaisePropertyChanged("DescriptionHtml");

            // Each child-page flag first moves an Unsent log to Open, then reloads only that
            // section. Only the first matching flag is handled.
            if (parameters.ContainsKey("WorkLogsChanged"))
            {
                // Runs before the section reload, so a log in the Created state is Opened and
                // saved before its counts refresh.
                await UpdateState();
                await UpdateWorkLogInfoAsync();
            }
            else if (parameters.ContainsKey("EquipmentLogChanged"))
            {
                await UpdateState();
                await UpdateEquipmentLogsAsync();
            }
            else if (parameters.ContainsKey("ActivityChanged"))
            {
                await UpdateState();
                await UpdateActivityLogInfoAsync();
            }
            else if (parameters.ContainsKey("NotesChanged"))
            {
                await UpdateState();
                await UpdateNotesAsync();
            }
            else if (parameters.ContainsKey("WeatherChanged"))
            {
                await UpdateState();
                await UpdateWeatherInfoAsync();
            }
            else if (parameters.TryGetParameter("WorkSummaryRichTextString", out RichText richText))
            {

                // A RichText with null HtmlText is treated as no summary, so the comparison below
                // treats clearing the editor as a change against a stored null-HTML description.
                DescriptionRichText = richText.HtmlText != null ? richText : null;
                // Compares the new HTML with the stored HTML, so an unchanged summary sends
                // nothing.
                if (DescriptionRichText?.HtmlText != DailyLog.DescriptionHtml)
                {
                    // Runs on the main thread because it writes to the bound DailyLog. State moves
                    // from Unsent to Open on the first edit, and StartSendEvent is published only
                    // after that transition has been sent.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Both text forms are copied, and they become null together when the
                        // summary was cleared.
                        DailyLog.Description = DescriptionRichText?.Text;
                        DailyLog.DescriptionHtml = DescriptionRichText?.HtmlText;
                        var publishEventForStateChange = false;
                        // Only a Created log changes state; logs in any other state keep theirs
                        // and are just resent.
                        if (DailyLog.State == DailyLogState.Created)
                        {
                            DailyLog.State = DailyLogState.Opened;
                            // Records Created as the previous state, the same way UpdateState
                            // does.
                            DailyLog.PreviousState = (int) DailyLogState.Created;
                            publishEventForStateChange = true;
                        }
                        // The callback is queued without waiting, so IsLoading below may be
                        // cleared before this send finishes.
                        await DailyLogService.SendUpdatedDailyLog(DailyLog, Cts.Token).ConfigureAwait(false);
                        if (publishEventForStateChange)
                        {
                            // Published only after the send completes.
                            EventAggregator.GetEvent<StartSendEvent>().Publish(_dailyLogIdentifier);
                        }
                    });
                }
            }
            else if (parameters.ContainsKey("CallLogsChanged"))
            {
                await UpdateState();
                await UpdateCallLogsAsync();
            }
            else
            {
                // A plain return with "RefreshDetails" starts a pull only when one is not already
                // running for this log, so repeated returns do not start overlapping pulls.
                if (parameters.ContainsKey("RefreshDetails"))
                {
                    // Skips the pull when one is already running for this identifier; IsLoading is
                    // then cleared below.
                    if (!SyncManager.IsSyncingItem<DailyLog>(_dailyLogIdentifier))
                    {
                        SyncManager.StartBackgroundPull<DailyLog, ProjectItemIdentifier>(_dailyLogIdentifier, false, true, true);
                        // The log reload that follows this pull clears IsLoading.
                        return;
                    }
                }
            }

            // Also reached by the summary branch, whose main-thread work is queued rather than
            // awaited.
            IsLoading = false;
        }

        /// <summary>
        /// Each post or sync event reloads only the section it concerns; a sync failure is routed
        /// to the main thread because ShowLogErrorScreen changes view state.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            // The base subscriptions are added first, and this class adds its own after them.
            base.AddEventSubscriptions(subscriber);
            // OnDailyLogSync filters the event by identifier before reloading anything.
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(OnDailyLogSync);
            // There is no identifier check here, so a post for any project item reloads this log.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async postState => await UpdateDailyLogAsync());
            // The child post events reload their section without checking which log the child
            // belongs to.
            subscriber.Subscribe<PostWorkLogEvent, ClientIdPostStateChanged>(async x => await UpdateWorkLogInfoAsync());
            subscriber.Subscribe<PostActivityLogEvent, ClientIdPostStateChanged>(async x => await UpdateActivityLogInfoAsync());
            subscriber.Subscribe<PostEquipmentLogEvent, ClientIdPostStateChanged>(async x => await UpdateEquipmentLogsAsync());
            subscriber.Subscribe<PostNoteEvent, ClientIdPostStateChanged>(async x => await UpdateNotesAsync());
            subscriber.Subscribe<PostCallLogEvent, ClientIdPostStateChanged>(async x => await UpdateCallLogsAsync());
            // The failure is handled on the main thread because ShowLogErrorScreen changes view
            // flags and may send.
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>,
                    SyncIdentifier<ProjectItemIdentifier>>(
                x => Device.BeginInvokeOnMainThread(async () => await ShowLogErrorScreen(x)));
        }

        /// <summary>
        /// Reads the stored copy rather than the bound DailyLog, then mirrors the Unsent-to-Open
        /// change onto the bound copy on the main thread before saving and announcing the send.
        /// </summary>
        private async Task UpdateState()
        {
            // Uses the ItemId overload, unlike UpdateDailyLogAsync, which passes the whole
            // identifier.
            var dailylog = await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier.ItemId, Cts.Token).ConfigureAwait(false);

            // Logs in any state other than Unsent are left untouched, so calling this after every
            // child edit is harmless.
            if ((dailylog.State == DailyLogState.Created))
            {
                // Only the stored copy read above is changed here; the bound copy is updated
                // separately below.
                dailylog.State = DailyLogState.Opened;
                dailylog.PreviousState = (int) DailyLogState.Created;

                // Awaited, so the bound copy shows Opened before the save and the publish.
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    // The bound copy can still be null when this runs before the first load
                    // finishes.
                    if (DailyLog != null)
                    {
                        DailyLog.State = DailyLogState.Opened;
                        DailyLog.PreviousState = (int) DailyLogState.Created;
                    }
                });

                // The stored copy is saved, not the bound one.
                await DailyLogService.UpdateDailyLog(dailylog, Cts.Token).ConfigureAwait(false);
                // Published after the save so listeners see the Opened state.
                EventAggregator.GetEvent<StartSendEvent>().Publish(_dailyLogIdentifier);
            }
        }

        /// <summary>
        /// Matching is by server id when both sides have one, otherwise by client id, so a log
        /// created offline still matches its own failure.
        /// </summary>
        private async Task ShowLogErrorScreen(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            // Runs for every failure received, including failures for other items, before the
            // match below.
            HandleError(syncIdentifier);
            
            var itemIdentifier = syncIdentifier.Result;
            // For example, with this log at ItemId 0 and ItemClientId 7, a failure carrying ItemId
            // 15 and ItemClientId 7 matches through the client id.
            var IsSameRfi = (_dailyLogIdentifier.ItemId != 0 &&
                             itemIdentifier.ItemId == _dailyLogIdentifier.ItemId) ||
                            (itemIdentifier.ItemClientId == _dailyLogIdentifier.ItemClientId);

            // Failures for an item that has no server id yet are ignored here.
            if (itemIdentifier.ItemId != 0 && IsSameRfi)
            {
                // Keys not listed here fall out of the switch and reach the resend below.
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.Forbidden:
                    case FailedSyncKey.UnAuthorized:
                    // Unrecoverable failures show the unavailable view, mark the log as SyncError
                    // and then resend the current copy.
                    case FailedSyncKey.NotFound:
                        ShowUnavailable();
                        if (DailyLog != null)
                        {
                            // All three of these keys mark the bound copy NotFound, including
                            // Forbidden and UnAuthorized.
                            DailyLog.SyncStatus = SyncState.NotFound;
                        }

                        break;
                    // A fetch failure only shows the cannot-load view when nothing is loaded; an
                    // already shown log stays as is. The return skips the resend below.
                    case FailedSyncKey.ErrorOccured:
                    case FailedSyncKey.Offline:
                        if (DailyLog == null)
                        {
                            ShowCantLoad();
                        }
                        return;
                }

                if (DailyLog != null)
                {
                    // Reached for the unavailable keys and for any unlisted key, and only when a
                    // bound copy exists.
                    await DailyLogService.SendUpdatedDailyLog(DailyLog, Cts.Token).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Only sync changes for this log's type and identifier matter. A user-requested pull
        /// drives the pull-to-refresh spinner; a background pull drives the fetching indicator.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            // The base handling runs for every change, before the filter below.
            base.OnSyncChanged(syncStateChange);

            if (syncStateChange.SyncType == typeof(DailyLog) &&
                syncStateChange.Id is ProjectItemIdentifier identifier &&
                identifier.Equals(_dailyLogIdentifier))
            {
                // User-requested pulls come from RefreshDetails, and background pulls from
                // Initialize and OnNavigatedTo.
                if (syncStateChange.IsUserRequested)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // A finished pull reports IsBusy false, which clears the spinner that
                        // RefreshDetails started.
                        IsRequestedRefresh = syncStateChange.IsBusy;
                    });
                }
                else
                {
                    // Set directly on the calling thread, unlike the user-requested branch above.
                    IsFetchingData = syncStateChange.IsBusy;
                }
            }
        }

        #endregion

        private async void AddWorkSummary()
        {
            // The key "WorkSummaryRichTextString" is the parameter that OnNavigatedTo reads when
            // the editor returns.
            await TeamNavigationService.PushRichTextEditor(DescriptionRichText?.HtmlText, "WorkSummaryRichTextString");
        }

        /// <summary>
        /// async void because it is an event callback; each reload is awaited before the method
        /// returns.
        /// </summary>
        private async void OnDailyLogSync(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Events for other daily logs are ignored; each sync key reloads only its own section.
            if (dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
            switch (dailyLogSyncIdentifierAndKey.SyncKey)
            {
                // A core-data sync reloads the log, and that reload also refreshes section use.
                case DailyLogSyncKey.CoreData:
                    await UpdateDailyLogAsync();
                    break;
                case DailyLogSyncKey.WorkLogs:
                    await UpdateWorkLogInfoAsync();
                    break;
                case DailyLogSyncKey.ActivityLogs:
                    await UpdateActivityLogInfoAsync();
                    break;
                case DailyLogSyncKey.EquipmentLogs:
                    await UpdateEquipmentLogsAsync();
                    break;
                case DailyLogSyncKey.Notes:
                    await UpdateNotesAsync();
                    break;
                case DailyLogSyncKey.CallLogs:
                    await UpdateCallLogsAsync();
                    break;
                case DailyLogSyncKey.Weather:
                    await UpdateWeatherInfoAsync();
                    break;
                // A settings change refreshes only section visibility, not the log or its entries.
                case DailyLogSyncKey.Settings:
                    await UpdateSectionUseAsync();
                    break;
            }
        }

        /// <summary>
        /// IsRequestedRefresh is set first so the spinner shows at once. A log without a server id,
        /// or one already syncing, cannot start a new pull, so the spinner is cleared on the next
        /// main-thread pass.
        /// </summary>
        private void RefreshDetails()
        {
            // The spinner shows before the checks below, so the user sees an immediate reaction.
            IsRequestedRefresh = true;

            if (_dailyLogIdentifier.ItemId == 0 || SyncManager.IsSyncingItem<DailyLog>(_dailyLogIdentifier))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Queued for the next main-thread pass, so the spinner shows briefly even when
                    // no pull starts.
                    IsRequestedRefresh = false;
                });
            }
            else
            {
                // The true first flag marks this as user-requested, so OnSyncChanged drives
                // IsRequestedRefresh from it.
                SyncManager.StartBackgroundPull<DailyLog, ProjectItemIdentifier>(_dailyLogIdentifier, true, true);
            }
        }

        /// <summary>
        /// Visibility per section comes from the enabled types: for example, with only
        /// UseNoteSafetyObservation on, visibleNoteTypes holds Safety alone, so ShowNoteSection is
        /// true and ShowActivitySection is false. A null section model leaves both flags unchanged.
        /// </summary>
        private async Task UpdateSectionUseAsync()
        {
            if (DailyLog != null)
            {
                // Looked up by the log's server id, which is 0 for a log that exists only locally.
                SectionUseModel = await DailyLogService.GetDailyLogSectionUse(DailyLog.Id, Cts.Token).ConfigureAwait(false);
                if (SectionUseModel != null)
                {
                    // The lists only feed the two Any checks below; their order has no effect.
                    var visibleActivityTypes = new List<DailyLogActivityType>();
                    var visibleNoteTypes = new List<DailyLogNoteType>();

                    if (SectionUseModel.UseActivityAccident)
                        visibleActivityTypes.Add(DailyLogActivityType.Accident);
                    if (SectionUseModel.UseActivityDelivery)
                        visibleActivityTypes.Add(DailyLogActivityType.Delivery);
                    if (SectionUseModel.UseActivityVisitor)
                        visibleActivityTypes.Add(DailyLogActivityType.Visitor);
                    // UseNoteGeneral maps to NoteIssueConcern, the same type that AddNotesCommand
                    // creates.
                    if (SectionUseModel.UseNoteGeneral)
                        visibleNoteTypes.Add(DailyLogNoteType.NoteIssueConcern);
                    if (SectionUseModel.UseNoteQualityObservation)
                        visibleNoteTypes.Add(DailyLogNoteType.QualityObservation);
                    if (SectionUseModel.UseNoteSafetyObservation)
                        visibleNoteTypes.Add(DailyLogNoteType.SafetyObservation);

                    // For example, all three activity switches off gives an empty list, so
                    // ShowActivitySection becomes false.
                    ShowActivitySection = visibleActivityTypes.Any();
                    ShowNoteSection = visibleNoteTypes.Any();
                }
            }
        }

        /// <summary>
        /// Loads the log, copies any newly assigned server id into the identifier, and refreshes
        /// permissions before updating bound state.
        /// </summary>
        private async Task UpdateDailyLogAsync()
        {
            // Uses the full identifier, so a log known only by its client id can still be found.
            var result = await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier, Cts.Token).ConfigureAwait(false);
            // A null result keeps the current ItemId, so a failed lookup never resets a known id
            // to 0.
            _dailyLogIdentifier.ItemId = result?.Id ?? _dailyLogIdentifier.ItemId;
            
            // The permission checks run before the null check on result, so they also run when no
            // log is found, using the kept ItemId.
            CanComplete = await RoleService.CheckIfUserCanCompleteDailyLog(_dailyLogIdentifier.ItemId).ConfigureAwait(false);
            CanSubmit = await RoleService.CheckIfUserCanSubmitDailyLog(_dailyLogIdentifier.ItemId).ConfigureAwait(false);
            CanMarkNoWork = await RoleService.CheckIfUserCanMarkNoWorkDoneDailyLog(_dailyLogIdentifier.ItemId).ConfigureAwait(false);
            // Checked against the project id rather than the log id.
            IsProjectEditor = await RoleService.CheckIfUserCanCreateDailyLogs(_dailyLogIdentifier.ProjectId).ConfigureAwait(false);
            // An editor may always submit or mark no work, even without the two specific rights.
            CanSubmitOrMarkNoWork = CanSubmit || CanMarkNoWork || IsProjectEditor;
            // A per-enterprise feature check by a fixed feature name; IsBotEnabled also drives
            // IsEntityActionEnabled.
            IsBotEnabled = await FeatureService.IsFeatureEnabled(_dailyLogIdentifier.EnterpriseId, "DailyLogBotEnabled.2.12");

            // Every bound change below runs on the main thread, awaited so the section loaders
            // that follow see DailyLog. A null result leaves the page as it was, which includes
            // IsLoading staying true.
            await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Leaves bound state and IsLoading as they were when no log was found.
                    if (result == null)
                    {
                        return;
                    }

                    // The first load copies the result and later loads overwrite in place, so
                    // bindings and child callers keep the same DailyLog instance.
                    if (DailyLog == null)
                    {
                        // The first load copies the result into a new instance.
                        DailyLog = DailyLog.Copy(result);
                    }
                    else
                    {
                        // Overwrite updates the existing instance, so the setter's equality check
                        // never fires for later loads.
                        DailyLog.Overwrite(result);
                    }

                    // Short date pattern "d" with this format gives, for example, "05 Mar 2024".
                    var dtfi = new DateTimeFormatInfo { ShortDatePattern = "dd MMM yyyy" };
                    // A null responsible id gives false without comparing it to the current user.
                    IsAssignedToMe = (DailyLog.ResponsibleAssignmentId != null) ? (DailyLog.ResponsibleAssignmentId == AppSettingService.CurrentUserGlobalUserId) : false;
                    // Formats with the custom culture info above and not with the device culture.
                    AssignedDate = DailyLog.AssignedDate.ToString("d", dtfi);

                    // Null HTML gives a null summary even when Description has text;
                    // AddWorkSummary then opens the editor with null.
                    DescriptionRichText = DailyLog.DescriptionHtml != null ? new RichText
                                          {
                                              HtmlText = DailyLog.DescriptionHtml,
                                              Text = DailyLog.Description
                                          } : null;

                    // Awaited inside the main-thread callback, so the flags below are set after
                    // the assignment arrives.
                    ResponsibleAssignment = await AssignmentService.GetAssignment(DailyLog.ResponsibleAssignmentId, DailyLog.ResponsibleAssignmentType);

                    // Compares date parts only. For example, an assigned date of today at 17:00
                    // still gets the label.
                    Today = (DateTime.Today.Date == DailyLog.AssignedDate.Date) ? FieldLocalization.Today : string.Empty;

                    var state = DailyLog.SyncStatus;

                    // Sync states not listed here leave the current view flags unchanged.
                    switch (state)
                    {
                        case SyncState.OK:
                            ShowLog();
                            break;
                        case SyncState.NotFound:
                        case SyncState.NotAuthorized:
                            ShowUnavailable();
                            break;
                        case SyncState.Error:
                            ShowCantLoad();
                            break;
                    }

                    // Runs after the description is set, because the button reads Description.
                    UpdatePostButton();

                    // Needed because Overwrite changes the instance in place without going through
                    // the setter.
                    RaisePropertyChanged(nameof(DailyLog));

                    // Cleared only when a log was found; the early return above keeps it true.
                    IsLoading = false;

                    // Marks the log as recently opened before section use is read.
                    await MarkRecentRecord(DailyLog.CreateRecentRecord()).ConfigureAwait(false);

                    // Section use is read after DailyLog is set, since UpdateSectionUseAsync
                    // returns at once when DailyLog is null.
                    await UpdateSectionUseAsync();
                });
        }

        private async Task UpdateWeatherInfoAsync()
        {

            if (DailyLog != null)
            {
                // Fetches the weather entries for this log; the false argument is passed through
                // to GetChildren.
                var weatherObservations = await DailyLogWeatherService
                        .GetChildren(_dailyLogIdentifier, Cts.Token, false)
                        .ConfigureAwait(false)
                    as List<DailyLogWeather>;

                    // If the result is not a List<DailyLogWeather> the cast yields null and all
                    // weather counters stay unchanged.
                    if (weatherObservations != null)
                    {
                        // All four weather properties and the button update together on the main
                        // thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            WeatherObservationCount = weatherObservations.Count();
                            HasWeatherObservations = weatherObservations.Any();
                            // For example, three observations with one delay give
                            // WeatherObservationCount 3 and WeatherDelayCount 1.
                            WeatherDelayCount = weatherObservations.Count(x => x.IsDelay);
                            HasWeatherError = weatherObservations.Any(x => x.HasSendError);

                            // Called inside the callback so it sees the new
                            // HasWeatherObservations.
                            UpdatePostButton();
                        });
                    }
            }
        }

        private async Task UpdateWorkLogInfoAsync()
        {
            if (DailyLog != null)
            {
                // Fetches the day's work entries; a result of another list type casts to null.
                var workLogs = await DailyLogWorkService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, false)
                    .ConfigureAwait(false) as List<DailyLogWork>;

                // Previous days are checked only when today has no work logs, so the list page can
                // still be offered for copying earlier entries.
                HasWorkLogs = workLogs != null && workLogs.Any();

                // A local, so the bound flag changes once, after the lookup.
                bool HasPreviousWorkLogs = false;

                if (!HasWorkLogs)
                {
                    // Looks at earlier days only when this log has no work entries, and only its
                    // Any result is kept.
                    var previousDayWorkLogs = await DailyLogWorkService
                        .GetPreviousDaysWorkLogs(_dailyLogIdentifier, Cts.Token)
                        .ConfigureAwait(false);

                    HasPreviousWorkLogs = previousDayWorkLogs.Any();
                }

                // Reset to false when the day has work, so GoToWorkLog then depends on HasWorkLogs
                // alone.
                HasPreviousDayWorkLogs = HasPreviousWorkLogs;

                // When the cast fails, the totals and error flag keep their previous values.
                if (workLogs != null)
                {
                    WorkQuantity = workLogs.Sum(x => x.Quantity ?? 0);
                    // Hours are weighted by quantity: 3 workers at 8 hours plus 2 at 4 hours gives
                    // WorkQuantity 5 and WorkHours 32. A missing quantity or missing hours counts
                    // as 0.
                    WorkHours = workLogs.Sum(x => (x.Quantity ?? 0) * (x.Hours ?? 0));
                    // True when any entry has HasSendError.
                    HasWorkError = workLogs.Any(x => x.HasSendError);
                }

                // update to open state if there are resources and DailyLog is in unsent state.
                if (workLogs != null && workLogs.Count > 0 && (DailyLog?.State == DailyLogState.Created) && (DailyLog.Id != 0))
                {
                    // Moves the log to Open only once it has a server id;
                    // UpdateDailyLogStateToOpen then reloads the whole log.
                    await UpdateDailyLogStateToOpen(DailyLog);
                }

                // Runs last, after any move to Opened and the reload it triggers.
                UpdatePostButton();
            }
        }

        /// <summary>
        /// Unlike the other loaders, its open check sits outside the null check, but it still needs
        /// DailyLog through the null-conditional.
        /// </summary>
        private async Task UpdateActivityLogInfoAsync()
        {
            if (DailyLog != null)
            {
                // There is no ConfigureAwait here, so the continuation resumes on the captured
                // context.
                var activityLogs = await DailyLogActivityService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, false) as List<DailyLogActivity>;

                // Entries waiting for deletion are left out of counts, flags and error state.
                var validLogs = activityLogs.Where(x => !x.IsPendingDelete).ToList();
                // Set before the callback so the Opened check below reads the new value.
                HasActivityLogs = validLogs.Any();
                
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Error and count are queued to the main thread and may update after the post
                    // button.
                    HasActivityError = validLogs.Any(x => x.HasSendError);
                    ActivityCount = validLogs.Count;
                });

                // HasActivityLogs is set before the main-thread callback above, so the button and
                // the Open check below read the new flag.
                UpdatePostButton();
            }

            // update to open state if there are resources and DailyLog is in unsent state.
            if ((HasActivityLogs) && (DailyLog?.State == DailyLogState.Created) && (DailyLog.Id != 0))
            {
                // Needs entries, the Created state and a server id, like the other section
                // loaders.
                await UpdateDailyLogStateToOpen(DailyLog);
            }
        }

        private async Task UpdateNotesAsync()
        {
            if (DailyLog != null)
            {
                // There is no ConfigureAwait here either, so the continuation resumes on the
                // captured context.
                var noteLogs = await DailyLogNoteService
                .GetChildren(_dailyLogIdentifier, Cts.Token, false) as List<DailyLogNote>;

                // Notes pending delete are excluded from the flag, the count and the error check.
                var validNotes = noteLogs.Where(x => !x.IsPendingDelete).ToList();
                // Set before UpdatePostButton and the Opened check below, both of which read it.
                HasNotes = validNotes.Any();

                // Only the error flag and the count are queued to the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    HasNoteError = validNotes.Any(x => x.HasSendError);
                    NoteCount = validNotes.Count;
                });

                UpdatePostButton();
            }

            // update to open state if there are resources and DailyLog is in unsent state.
            if (HasNotes && (DailyLog?.State == DailyLogState.Created) && (DailyLog.Id != 0))
            {
                // Moves the log to Opened and reloads it when notes exist and the log has a server
                // id.
                await UpdateDailyLogStateToOpen(DailyLog);
            }
        }

        private async Task UpdateEquipmentLogsAsync()
        {
            if (DailyLog != null)
            {
                // Fetches the day's equipment entries; a result of another list type casts to
                // null.
                var equipmentLogs = await DailyLogEquipmentService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, false)
                    .ConfigureAwait(false) as List<DailyLogEquipment>;

                // A null or empty list both give false, which leads to the previous-days lookup.
                HasEquipmentLogs = equipmentLogs != null && equipmentLogs.Any();
                var HasPreviousValue = false;

                if (!HasEquipmentLogs)
                {
                    // Looked up only when the day has no equipment entries; only its Any result is
                    // kept.
                    var previousDayEquipmentLogs = await DailyLogEquipmentService
                        .GetPreviousDaysEquipmentLogs(_dailyLogIdentifier, Cts.Token)
                        .ConfigureAwait(false);

                    HasPreviousValue = previousDayEquipmentLogs.Any();
                }

                // Reset to false when the day has equipment, so GoToEquipmentLog then depends on
                // HasEquipmentLogs alone.
                HasPreviousDayEquipmentLogs = HasPreviousValue;

                if (equipmentLogs != null)
                {
                    // For example, entries with quantities 2 and 1 and no hours give
                    // EquipmentQuantity 3 and EquipmentHours 0.
                    EquipmentQuantity = equipmentLogs.Sum(x => x.Quantity ?? 0);
                    // Same quantity-weighted total as work: 2 machines at 5 hours gives
                    // EquipmentHours 10.
                    EquipmentHours = equipmentLogs.Sum(x => (x.Quantity ?? 0) * (x.Hours ?? 0));
                    HasEquipmentError = equipmentLogs.Any(x => x.HasSendError);
                }

                // update to open state if there are resources and DailyLog is in unsent state.
                if (equipmentLogs != null && equipmentLogs.Count > 0 && (DailyLog?.State == DailyLogState.Created) && (DailyLog.Id != 0))
                {
                    // Moves the log to Opened and reloads it, then the button is updated below.
                    await UpdateDailyLogStateToOpen(DailyLog);
                }

                UpdatePostButton();
            }
        }

        private async Task UpdateCallLogsAsync()
        {
            if (DailyLog != null)
            {
                // Unlike work and equipment, calls have no previous-day lookup.
                var callLogs = await DailyLogCallsService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, false)
                    .ConfigureAwait(false) as List<DailyLogCallLog>;

                HasCallLogs = callLogs != null && callLogs.Any();

                if (callLogs != null)
                {
                    // Counts entries. For example, four calls give CallQuantity 4.
                    CallQuantity = callLogs.Count;
                    HasCallError = callLogs.Any(x => x.HasSendError);
                }

                // update to open state if there are resources and DailyLog is in unsent state.
                if (callLogs != null && callLogs.Count > 0 && (DailyLog?.State == DailyLogState.Created) && (DailyLog.Id != 0))
                {
                    // Moves the log to Opened when call entries exist, the log is Created and it
                    // has a server id.
                    await UpdateDailyLogStateToOpen(DailyLog);
                }

                UpdatePostButton();
            }
        }

        /// <summary>
        /// The button text chooses the action. "No work done" requires the mark-no-work right and a
        /// confirmation; posting also needs a confirmation, and the state becomes Complete only for
        /// users allowed to complete it.
        /// </summary>
        private async void PostDailyLog()
        {
            // The action is chosen by comparing the current button text with the localized "no
            // work done" text.
            if (PostButtonText.Equals(DailyLogLocalization.No_Work_Done))
            {
                // Without the right, the method returns with no message and nothing is sent.
                if (!CanMarkNoWork) return;

                var DailyLogName = ModuleNames.DailyLog;
                // The date here uses "MMM dd, yyyy", for example "Mar 05, 2024", unlike the bound
                // AssignedDate.
                var noWorkDoneMessageText = string.Format(DailyLogLocalization.NoWorkDoneMessageText, DailyLogName, DailyLog.AssignedDate.ToString("MMM dd, yyyy"));
                if (!await PageDialogService.DisplayAlertAsync(DailyLogLocalization.NoWorkDoneMessageTitle, noWorkDoneMessageText, FieldLocalization.OK, FieldLocalization.Cancel))
                    return;

                // Writes to the backing field, which holds the same instance as DailyLog.
                _dailyLog.State = DailyLogState.HasNoWork;
            }
            else
            {
                var DailyLogName = ModuleNames.DailyLog;
                var postMessageText = string.Format(DailyLogLocalization.PostMessageText, DailyLogName, DailyLog.AssignedDate.ToString("MMM dd, yyyy"));
                // Cancelling the confirmation returns before any state change or send.
                if (!await PageDialogService.DisplayAlertAsync(DailyLogLocalization.PostMessageTitle, postMessageText, FieldLocalization.Post, FieldLocalization.Cancel))
					return;

				// A submitter alone cannot complete a log already marked no work done; it is then
				// resent in its current state.
				if (CanComplete || IsProjectEditor || (CanSubmit && DailyLog.State != DailyLogState.HasNoWork))
                {
                    // For example, a user with only CanSubmit on an Opened log moves it to
                    // Submitted, while a user with only CanMarkNoWork leaves its state as is.
                    _dailyLog.State = DailyLogState.Submitted;
                }
            }

            // Both branches reach this send, and the notification scheduling always runs after it.
            await DailyLogService.SendUpdatedDailyLog(_dailyLog, Cts.Token).ConfigureAwait(false);
            // Runs after the send, so the check for open logs sees this log's new state.
            await DailyLogService.ScheduleDailyLogNotificationForNextWeekIfNoOpenDailyLogs(Cts.Token).ConfigureAwait(false);

            // The navigation is queued to the main thread and not awaited, so the method returns
            // before the page changes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // A host that supplies SwitchToReviewCommand, such as a tablet split view, handles
                // the switch itself; otherwise the review page is pushed.
                if (SwitchToReviewCommand != null)
                {
                    // The identifier is passed as the command parameter.
                    SwitchToReviewCommand.Execute(_dailyLogIdentifier);
                }
                else
                {
                    // Passes IsNextPreviousVisible through, so the review page gets the same next
                    // and previous setting.
                    await TeamNavigationService.PushDailyLogReviewPage(_dailyLogIdentifier, true, IsNextPreviousVisible);
                }
            });
        }

        /// <summary>
        /// The false argument is passed through to the PDF options page.
        /// </summary>
        private async Task OpenGeneratePdfView() => await TeamNavigationService.PushPdfGenerationOptionsPage(_dailyLogIdentifier, false);

        private async void OpenActivityView()
        {
            await TeamNavigationService.PushDailyLogActivityPage(_dailyLogIdentifier);
        }

        private async void OpenNotesList()
        {
            await TeamNavigationService.PushDailyLogNoteListPage(_dailyLogIdentifier);
        }

        /// <summary>
        /// The page opens with the activity type already chosen; EditActivity opens it by client id
        /// instead.
        /// </summary>
        private async void OpenCreateEditActivityView(DailyLogActivityType type)
        {
            await TeamNavigationService.PushDailyLogCreateEditActivityPage(_dailyLogIdentifier, type);
        }

        private async void OpenCreateEditNotesView(DailyLogNoteType type)
        {
            await TeamNavigationService.PushDailyLogCreateEditNotePage(_dailyLogIdentifier, type);
        }

        /// <summary>
        /// Bound to the microphone button set up in the constructor.
        /// </summary>
        private async void OpenBotPage()
        {
            await TeamNavigationService.PushBotPage(_dailyLogIdentifier);
        }

        /// <summary>
        /// Sends the Open state, then reloads so the bound copy, permissions and post button match
        /// the stored log.
        /// </summary>
        private async Task UpdateDailyLogStateToOpen(DailyLog dailyLog)
        {
            // Changes the passed instance, which callers give as the bound DailyLog. Unlike
            // UpdateState, it leaves PreviousState unchanged.
            dailyLog.State = DailyLogState.Opened;

            await DailyLogService.SendUpdatedDailyLog(dailyLog, Cts.Token).ConfigureAwait(false);
            // UpdateDailyLogAsync reloads the log and section use but not the child loaders, so
            // this does not re-enter the section loaders.
            await UpdateDailyLogAsync();
        }

        private async void EditActivity(DailyLogActivity activityLog)
        {
            if (activityLog != null)
            {
                // Opens by the entry's client id, so entries without a server id can also be
                // edited. A null entry does nothing.
                await TeamNavigationService.PushDailyLogCreateEditActivityPage(_dailyLogIdentifier, activityLog.ClientId);
            }
        }

        private async void EditNote(DailyLogNote note)
        {
            if (note != null)
            {
                // Opens by the note's client id; a null note does nothing.
                await TeamNavigationService.PushDailyLogCreateEditNotePage(_dailyLogIdentifier, note.ClientId);
            }
        }

        private async void GoToWeather()
        {
            // Weather always opens the list page, whatever its content.
            await TeamNavigationService.PushDailyLogWeatherListPage(_dailyLogIdentifier);
        }

        /// <summary>
        /// With no entries today or earlier the list is skipped and the create page opens directly;
        /// the trailing true is passed only when the page runs inside master-detail.
        /// </summary>
        private async void GoToWorkLog()
        {
            // For example, with no work today but some yesterday, the list page opens rather than
            // the create page.
            if (HasWorkLogs || HasPreviousDayWorkLogs)
            {
                await TeamNavigationService.PushDailyLogWorkList(_dailyLogIdentifier);
            }
            else if (SkipMasterDetail)
            {
                await TeamNavigationService.PushCreateEditWorkLog(_dailyLogIdentifier);
            }
            else
            {
                // The null second argument means no existing entry is opened.
                await TeamNavigationService.PushCreateEditWorkLog(_dailyLogIdentifier, null, true);
            }
        }

        private async void GoToEquipmentLog()
        {
            // Uses the same list-or-create rule as GoToWorkLog, with equipment flags.
            if (HasEquipmentLogs || HasPreviousDayEquipmentLogs)
            {
                await TeamNavigationService.PushEquipmentListPage(_dailyLogIdentifier);
            }
            else if (SkipMasterDetail)
            {
                await TeamNavigationService.PushCreateEditEquipmentLog(_dailyLogIdentifier);
            }
            else
            {
                await TeamNavigationService.PushCreateEditEquipmentLog(_dailyLogIdentifier, null, true);
            }
        }
        private async void GoToCallLog()
        {
            // Only the current day's calls decide; there is no previous-day check for calls.
            if (HasCallLogs)
            {
                await TeamNavigationService.PushCallListPage(_dailyLogIdentifier);
            }
            else if (SkipMasterDetail)
            {
                await TeamNavigationService.PushCreateEditCallLog(_dailyLogIdentifier);
            }
            else
            {
                await TeamNavigationService.PushCreateEditCallLog(_dailyLogIdentifier, null, true);
            }
        }
        /// <summary>
        /// Posting needs any content: a description or at least one entry in some section. With
        /// none of them the button reads "No work done" and CanPost is false.
        /// </summary>
        private void UpdatePostButton()
        {
            // A null log leaves the button text and CanPost unchanged.
            if (DailyLog == null)
                return;

            // Checks the plain Description rather than the HTML. For example, an empty description
            // with one weather observation still gives the post text.
            if (String.IsNullOrEmpty(DailyLog.Description) && !HasWorkLogs
                                                               && !HasEquipmentLogs
                                                               && !HasActivityLogs
                                                               && !HasNotes
                                                               & !HasCallLogs
                                                               && !HasWeatherObservations)
            {
                PostButtonText = DailyLogLocalization.No_Work_Done;
            }
            else
            {
                PostButtonText = FieldLocalization.Comments_Post_AllCaps;
            }

            // Compares against the same localized text just assigned, so CanPost follows the
            // branch taken above.
            CanPost = PostButtonText == FieldLocalization.Comments_Post_AllCaps ? true : false;
        }

        /// <summary>
        /// Cannot load: nothing to show, so the log view is hidden.
        /// </summary>
        private void ShowCantLoad()
        {
            // The log view is hidden because there is nothing to show.
            CanViewLog = false;
            IsEmptyLog = true;
            IsLogUnavailable = false;
        }
        
        /// <summary>
        /// Unavailable: the view stays visible, but with the unavailable state and no entries
        /// shown.
        /// </summary>
        private void ShowUnavailable()
        {
            CanViewLog = true;
            IsEmptyLog = true;
            IsLogUnavailable = true;
        }

        /// <summary>
        /// Used only for SyncState.OK, and it shows the full log with its entries.
        /// </summary>
        private void ShowLog()
        {
            CanViewLog = true;
            IsEmptyLog = false;
            IsLogUnavailable = false;
        }
    }
}
