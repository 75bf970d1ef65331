/*
 * Backs the read-only review page for one daily log. Initialize reads the log's identifier from
 * the navigation parameters and starts a background pull for saved logs. It then loads the log
 * and, in turn, its weather, work, activity, equipment, note and call-log children from the
 * injected services. Each loader fetches off the UI thread, then posts to the main thread to
 * rebuild the bound collections, counts and totals. Sync events re-run only the loader for the
 * section named by their key. The action bar command signs a submitted log, or reopens an approved
 * or no-work log after the user confirms, and sends the changed state back through the daily log
 * service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Models;
using Field.Mobile.DailyLogModule.Services;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.ViewModels.Controls;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Interfaces;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Mobile.Common.Views.Controls;
using global::Common.Events;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// The ViewModel for the ReviewPage which displays a summary of a daily log
    /// </summary>
    public class ReviewPageViewModel : DetailPageBaseViewModel<IDailyLogNavigationService>
    {
        #region Properties

        #region Injected Services
        /// <summary>
        /// Set by Unity property injection. The setter skips notification when the same instance is
        /// assigned again, and every injected service below follows the same pattern.
        /// UpdateDailyLogAsync returns early while this or RoleService is still null.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value)) return;
                _dailyLogService = value;
                RaisePropertyChanged(nameof(DailyLogService));
            }
        }

        /// <summary>
        /// Answers the three permission questions asked in UpdateDailyLogAsync: complete, reopen,
        /// and create logs for the project.
        /// </summary>
        [Dependency]
        public IDailyLogRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
                RaisePropertyChanged(nameof(RoleService));
            }
        }

        /// <summary>
        /// Resolves the log's responsible assignment from its id and type after the core log loads.
        /// </summary>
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

        /// <summary>
        /// Source of the call-log children; unlike the other child services, it is queried with its
        /// third GetChildren argument set to false.
        /// </summary>
        [Dependency]
        public IDailyLogCallsService DailyLogCallsService
        {
            get => _dailyLogCallsService;
            set
            {
                if (Equals(_dailyLogCallsService, value)) return;
                _dailyLogCallsService = value;
                RaisePropertyChanged(nameof(DailyLogCallsService));
            }
        }

        /// <summary>
        /// Source of the equipment-log children that feed the equipment entries, quantity and hours
        /// totals.
        /// </summary>
        [Dependency]
        public IDailyLogEquipmentService DailyLogEquipmentService
        {
            get => _dailyLogEquipmentService;
            set
            {
                if (Equals(_dailyLogEquipmentService, value)) return;
                _dailyLogEquipmentService = value;
                RaisePropertyChanged(nameof(DailyLogEquipmentService));
            }
        }

        /// <summary>
        /// Source of the notes, which UpdateNotesInfoAsync splits into general, safety and quality
        /// lists by note type.
        /// </summary>
        [Dependency]
        public IDailyLogNoteService DailyLogNoteService
        {
            get => _dailyLogNoteService;
            set
            {
                if (Equals(_dailyLogNoteService, value)) return;
                _dailyLogNoteService = value;
                RaisePropertyChanged(nameof(DailyLogNoteService));
            }
        }

        /// <summary>
        /// Source of the activity logs, which UpdateActivityLogInfoAsync splits into accident,
        /// delivery and visitor lists.
        /// </summary>
        [Dependency]
        public IDailyLogActivityService DailyLogActivityService
        {
            get => _dailyLogActivityService;
            set
            {
                if (Equals(_dailyLogActivityService, value)) return;
                _dailyLogActivityService = value;
                RaisePropertyChanged(nameof(DailyLogActivityService));
            }
        }

        /// <summary>
        /// Source of the work-log children that feed the work entries, quantity and hours totals.
        /// </summary>
        [Dependency]
        public IDailyLogWorkService DailyLogWorkService
        {
            get => _dailyLogWorkService;
            set
            {
                if (Equals(_dailyLogWorkService, value)) return;
                _dailyLogWorkService = value;
                RaisePropertyChanged(nameof(DailyLogWorkService));
            }
        }

        /// <summary>
        /// Supplies the weather observations and, when capture is enabled, the capture settings,
        /// captured readings, capture times and summary.
        /// </summary>
        [Dependency]
        public IDailyLogWeatherService DailyLogWeatherService
        {
            get => _dailyLogWeatherService;
            set
            {
                if (Equals(_dailyLogWeatherService, value)) return;
                _dailyLogWeatherService = value;
                RaisePropertyChanged(nameof(DailyLogWeatherService));
            }
        }
        #endregion Injected Services

        /// <summary>
        /// The list of observations collected for the daily log
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWeather>> WeatherObservations
        {
            // Replaced as a whole by UpdateWeatherInfoAsync on every reload, so the setter's
            // notification is what refreshes the bound list.
            get => _weatherObservations;
            set
            {
                // Compares against the property, which returns the backing field, so assigning the
                // same collection instance raises nothing.
                if (Equals(WeatherObservations, value)) return;
                _weatherObservations = value;
                RaisePropertyChanged(nameof(WeatherObservations));
            }
        }

        /// <summary>
        /// The list of data captured for the daily log
        /// </summary>
        public ObservableCollection<CapturedWeatherCellViewModel> CapturedWeather
        {
            // Holds one cell per scheduled capture time, ordered by time. A cell's reading may be
            // absent when nothing was captured at that time.
            get => _capturedWeather;
            set
            {
                if (Equals(CapturedWeather, value)) return;
                _capturedWeather = value;
                // Also re-raises the toggle command so bindings that depend on it re-read it
                // whenever the cell list is swapped.
                RaisePropertyChanged(nameof(ToggleCapturedWeatherDetailsCommand));
                RaisePropertyChanged(nameof(CapturedWeather));
            }
        }

        /// <summary>
        /// The captured weather summary for the daily log
        /// </summary>
        public DailyLogCapturedWeatherSummary WeatherSummary
        {
            // Shown only when HasSummary is true, which UpdateWeatherInfoAsync sets when the
            // summary's date is not today.
            get => _weatherSummary;
            set
            {
                if (Equals(_weatherSummary, value)) return;
                _weatherSummary = value;
                RaisePropertyChanged(nameof(WeatherSummary));
            }
        }

        /// <summary>
        /// The list of work logs collected for the daily log
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWork>> WorkLogEntries
        {
            // Cleared and refilled in place by UpdateWorkLogInfoAsync rather than replaced, so the
            // setter is not involved in normal reloads.
            get => _workLogEntries;
            set
            {
                if (Equals(WorkLogEntries, value)) return;
                _workLogEntries = value;
                RaisePropertyChanged(nameof(WorkLogEntries));
            }
        }

        /// <summary>
        /// The list of equipment logs collected for the daily log
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogEquipment>> EquipmentLogEntries
        {
            // Cleared and refilled in place by UpdateEquipmentLogInfoAsync, like the work log
            // entries.
            get => _equipmentLogEntries;
            set
            {
                if (Equals(EquipmentLogEntries, value)) return;
                _equipmentLogEntries = value;
                RaisePropertyChanged(nameof(EquipmentLogEntries));
            }
        }

        /// <summary>
        /// The list of call logs collected for the daily log
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogCallLog>> CallLogEntries
        {
            // Cleared and refilled in place by UpdateCallLogInfoAsync. Its size is mirrored in
            // CallQuantity.
            get => _callLogEntries;
            set
            {
                if (Equals(CallLogEntries, value)) return;
                _callLogEntries = value;
                RaisePropertyChanged(nameof(CallLogEntries));
            }
        }

        /// <summary>
        /// The list of activity logs collected for the daily log
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> AccidentEntries
        {
            // Holds only activities whose type is Accident. It is replaced with a new empty
            // collection at the start of each activity reload.
            get => _accidentEntries;
            set
            {
                if (Equals(AccidentEntries, value)) return;
                _accidentEntries = value;
                // AccidentCount is computed from this collection, so swapping the collection must
                // also announce the count. Adding items later does not, which is why the loader
                // raises the counts again after filling.
                RaisePropertyChanged(nameof(AccidentCount));
                RaisePropertyChanged(nameof(AccidentEntries));
            }
        }
        /// <summary>
        /// Holds only activities whose type is Delivery. Replacing it raises DeliveryCount for the
        /// same reason as the accident list.
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> DeliveryEntries
        {
            get => _deliveryEntries;
            set
            {
                if (Equals(DeliveryEntries, value)) return;
                _deliveryEntries = value;
                RaisePropertyChanged(nameof(DeliveryCount));
                RaisePropertyChanged(nameof(DeliveryEntries));
            }
        }
        /// <summary>
        /// Holds only activities whose type is Visitor. Replacing it raises VisitorCount.
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> VisitorEntries
        {
            get => _visitorEntries;
            set
            {
                if (Equals(VisitorEntries, value)) return;
                _visitorEntries = value;
                RaisePropertyChanged(nameof(VisitorCount));
                RaisePropertyChanged(nameof(VisitorEntries));
            }
        }

        /// <summary>
        /// The list of notes collected for the daily log
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> NotesEntries
        {
            // Holds only notes of type NoteIssueConcern. It is replaced with a new empty
            // collection on each note reload, and NotesCount is raised with it.
            get => _notesEntries;
            set
            {
                if (Equals(NotesEntries, value)) return;
                _notesEntries = value;
                RaisePropertyChanged(nameof(NotesCount));
                RaisePropertyChanged(nameof(NotesEntries));
            }
        }
        /// <summary>
        /// Holds only notes of type SafetyObservation. Replacing it raises SafetyCount.
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> SafetyEntries
        {
            get => _safetyEntries;
            set
            {
                if (Equals(SafetyEntries, value)) return;
                _safetyEntries = value;
                RaisePropertyChanged(nameof(SafetyCount));
                RaisePropertyChanged(nameof(SafetyEntries));
            }
        }
        /// <summary>
        /// Holds only notes of type QualityObservation. Replacing it raises QualityCount.
        /// </summary>
        public ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> QualityEntries
        {
            get => _qualityEntries;
            set
            {
                if (Equals(QualityEntries, value)) return;
                _qualityEntries = value;
                RaisePropertyChanged(nameof(QualityCount));
                RaisePropertyChanged(nameof(QualityEntries));
            }
        }

        /// <summary>
        /// The date that the log was assigned to
        /// </summary>
        public string AssignedDate
        {
            // Set from the log's assigned date as day, abbreviated month and four-digit year,
            // using a fresh DateTimeFormatInfo rather than the device culture.
            get => _assignedDate;
            set
            {
                // Ordinal comparison, so only a character-for-character change raises
                // notification.
                if (string.Equals(_assignedDate, value, StringComparison.Ordinal)) return;
                _assignedDate = value;
                RaisePropertyChanged(nameof(AssignedDate));
            }
        }

        /// <summary>
        /// A value stating today if the log is assigned to today
        /// </summary>
        public string Today
        {
            // Holds the localized "today" text only when the assigned date equals the device's
            // current date; otherwise it is the empty string, which is also its initial value.
            get => _today;
            set
            {
                if (string.Equals(_today, value, StringComparison.Ordinal)) return;
                _today = value;
                RaisePropertyChanged(nameof(Today));
            }
        }

        /// <summary>
        /// A value stating if the daily log is the current user's work log
        /// </summary>
        public bool IsAssignedToMe
        {
            // True when the log's responsible assignment id equals the current user's global user
            // id.
            get => _isAssignedToMe;
            set
            {
                if (_isAssignedToMe == value) return;
                _isAssignedToMe = value;
                RaisePropertyChanged(nameof(IsAssignedToMe));
            }
        }

        /// <summary>
        /// The total number of work entries for the current day
        /// </summary>
        public int WorkQuantity
        {
            // Sum of the work logs' quantities, with a missing quantity counted as zero.
            get => _workQuantity;
            set
            {
                if (_workQuantity == value) return;
                _workQuantity = value;
                RaisePropertyChanged(nameof(WorkQuantity));
            }
        }

        /// <summary>
        /// The total number of work hours for the current day
        /// </summary>
        public double WorkHours
        {
            // Sum over work logs of quantity times hours, so it reports total labour hours rather
            // than the sum of the hours fields.
            get => _workHours;
            set
            {
                if (_workHours == value) return;
                _workHours = value;
                RaisePropertyChanged(nameof(WorkHours));
            }
        }

        /// <summary>
        /// A value indicating whether the daily log is capturing weather
        /// </summary>
        public bool IsCapturingWeather
        {
            // Mirrors the CaptureWeatherObservation flag of the log's capture settings. It is
            // false when no settings were returned.
            get => _isCapturingWeather;
            set
            {
                if (_isCapturingWeather == value) return;
                _isCapturingWeather = value;
                RaisePropertyChanged(nameof(IsCapturingWeather));
            }
        }

        /// <summary>
        /// A value to show or hide the captured weather summary section
        /// </summary>
        public bool HasSummary
        {
            // True only when a captured weather summary exists and its date differs from the
            // current date.
            get => _hasSummary;
            set
            {
                if (_hasSummary == value) return;
                _hasSummary = value;
                RaisePropertyChanged(nameof(HasSummary));
            }
        }

        /// <summary>
        /// A value stating whether the captured weather details are expanded.
        /// </summary>
        public bool ShowExpandedCaptures
        {
            // Starts as the opposite of CanExpandCaptures on each weather reload, and
            // ToggleCaptureDetails flips it.
            get => _showExpandedCaptures;
            set
            {
                if (_showExpandedCaptures == value) return;
                _showExpandedCaptures = value;
                // Re-raises the toggle command alongside the flag so bindings that depend on the
                // command re-read it.
                RaisePropertyChanged(nameof(ToggleCapturedWeatherDetailsCommand));
                RaisePropertyChanged(nameof(ShowExpandedCaptures));
            }
        }

        /// <summary>
        /// A value to control if we should allow the captured weather data to appear in a popup window
        /// </summary>
        public bool CanExpandCaptures
        {
            // True only when weather is being captured and the platform service reports that a
            // master-detail page should not be used.
            get => _canExpandCaptures;
            set
            {
                if (_canExpandCaptures == value) return;
                _canExpandCaptures = value;
                RaisePropertyChanged(nameof(CanExpandCaptures));
            }
        }

        /// <summary>
        /// The total amount of equipment entries for the current day
        /// </summary>
        public int EquipmentQuantity
        {
            // Sum of the equipment logs' quantities, with a missing quantity counted as zero.
            get => _equipmentQuantity;
            set
            {
                if (_equipmentQuantity == value) return;
                _equipmentQuantity = value;
                RaisePropertyChanged(nameof(EquipmentQuantity));
            }
        }

        /// <summary>
        /// The total amount of hours for the current day
        /// </summary>
        public double EquipmentHours
        {
            // Sum over equipment logs of quantity times hours; for example, 2 units at 5 hours
            // plus 1 unit at 3 hours gives 13.
            get => _equipmentHours;
            set
            {
                if (_equipmentHours == value) return;
                _equipmentHours = value;
                RaisePropertyChanged(nameof(EquipmentHours));
            }
        }

        /// <summary>
        /// The total amount of call log entries for the current day
        /// </summary>
        public int CallQuantity
        {
            // Set to the number of call logs returned by the service in the latest call-log
            // reload.
            get => _callQuantity;
            set
            {
                if (_callQuantity == value) return;
                _callQuantity = value;
                RaisePropertyChanged(nameof(CallQuantity));
            }
        }

        /// <summary>
        /// Does the user have permissions to Complete e-sign this DailyLog
        /// </summary>
        public bool CanComplete
        {
            // Guards SignDailyLog, which returns without doing anything when this is false.
            get => _canComplete;
            set
            {
                if (_canComplete == value) return;
                _canComplete = value;
                // Re-raises the sign and action bar commands so bound controls re-read them when
                // the permission changes.
                RaisePropertyChanged(nameof(SignDailyLogCommand));
                RaisePropertyChanged(nameof(ActionBarTappedCommand));
                RaisePropertyChanged(nameof(CanComplete));
            }
        }

        /// <summary>
        /// Does the user have permissions to Re-Open this DailyLog
        /// </summary>
        public bool CanReOpen
        {
            // Set from the role service's reopen check for this log on each core reload.
            get => _canReOpen;
            set
            {
                if (_canReOpen == value) return;
                _canReOpen = value;
                RaisePropertyChanged(nameof(CanReOpen));
            }
        }
        /// <summary>
        /// Set from the role service's check on whether the user can create daily logs in this
        /// log's project.
        /// </summary>
        public bool IsProjectEditor
        {
            get => _isProjectEditor;

            set
            {
                if (_isProjectEditor == value) return;
                _isProjectEditor = value;
                RaisePropertyChanged(nameof(IsProjectEditor));
            }
        }
        /// <summary>
        /// Starts false and becomes true the first time a core reload returns a log; nothing here
        /// sets it back to false.
        /// </summary>
        public bool ActionBarIsVisible
        {
            get => _actionBarIsVisible;
            set
            {
                if (_actionBarIsVisible == value) return;
                _actionBarIsVisible = value;
                RaisePropertyChanged(nameof(ActionBarIsVisible));
            }
        }
        /// <summary>
        /// Number of weather observations in the latest weather reload.
        /// </summary>
        public int WeatherObservationsCount
        {
            get => _weatherObservationsCount;
            set
            {
                if (_weatherObservationsCount == value) return;
                _weatherObservationsCount = value;
                RaisePropertyChanged(nameof(WeatherObservationsCount));
            }
        }
        /// <summary>
        /// Number of work log entries after the latest work reload.
        /// </summary>
        public int WorkLogCount
        {
            get => _workLogCount;
            set
            {
                if (_workLogCount == value) return;
                _workLogCount = value;
                RaisePropertyChanged(nameof(WorkLogCount));
            }
        }
        /// <summary>
        /// Number of equipment log entries after the latest equipment reload.
        /// </summary>
        public int EquipmentLogCount
        {
            get => _equipmentLogCount;
            set
            {
                if (_equipmentLogCount == value) return;
                _equipmentLogCount = value;
                RaisePropertyChanged(nameof(EquipmentLogCount));
            }
        }
        /// <summary>
        /// Computed on each read with LINQ Count over the current collection. Views learn of
        /// changes only when the collection is replaced or the loader raises the name explicitly.
        /// </summary>
        public int AccidentCount
        {
            get => AccidentEntries.Count();
        }
        /// <summary>
        /// Computed from DeliveryEntries; announced when that collection is replaced and again
        /// after the activity loader fills it.
        /// </summary>
        public int DeliveryCount
        {
            get => DeliveryEntries.Count();
        }
        /// <summary>
        /// Computed from VisitorEntries, with the same notification rules as the other activity
        /// counts.
        /// </summary>
        public int VisitorCount
        {
            get => VisitorEntries.Count();
        }
        /// <summary>
        /// Computed from NotesEntries; announced when the collection is replaced and again after
        /// the note loader fills it.
        /// </summary>
        public int NotesCount
        {
            get => NotesEntries.Count();
        }
        /// <summary>
        /// Computed from SafetyEntries, with the same notification rules as NotesCount.
        /// </summary>
        public int SafetyCount
        {
            get => SafetyEntries.Count();
        }
        /// <summary>
        /// Computed from QualityEntries, with the same notification rules as NotesCount.
        /// </summary>
        public int QualityCount
        {
            get => QualityEntries.Count();
        }
        /// <summary>
        /// Expands or collapses the weather section. It starts collapsed and is flipped by
        /// WeatherTappedCommand.
        /// </summary>
        public bool WeatherExpanded
        {
            get => _weatherExpanded;

            set
            {
                if (_weatherExpanded == value) return;
                _weatherExpanded = value;
                // Re-raises the tap command together with the flag, matching the other section
                // toggles.
                RaisePropertyChanged(nameof(WeatherTappedCommand));
                RaisePropertyChanged(nameof(WeatherExpanded));
            }
        }

        /// <summary>
        /// Expands or collapses the Work Logs section
        /// </summary>
        public bool WorkLogsExpanded
        {
            // Starts collapsed, since the backing field is initialised to false.
            get => _workLogsExpanded;

            set
            {
                if (_workLogsExpanded == value) return;
                _workLogsExpanded = value;
                RaisePropertyChanged(nameof(WorkLogsTappedCommand));
                RaisePropertyChanged(nameof(WorkLogsExpanded));
            }
        }

        /// <summary>
        /// Expands or collapses the Activity Logs section
        /// </summary>
        public bool ActivityLogsExpanded
        {
            // Shared by the accident, delivery and visitor lists, which expand and collapse
            // together.
            get => _activityLogsExpanded;

            set
            {
                if (_activityLogsExpanded == value) return;
                _activityLogsExpanded = value;
                RaisePropertyChanged(nameof(ActivityLogsTappedCommand));
                RaisePropertyChanged(nameof(ActivityLogsExpanded));
            }
        }

        /// <summary>
        /// Expands or collapses the Equipment Logs section
        /// </summary>
        public bool EquipmentLogsExpanded
        {
            // Starts collapsed and is flipped by EquipmentLogsTappedCommand.
            get => _equipmentLogsExpanded;

            set
            {
                if (_equipmentLogsExpanded == value) return;
                _equipmentLogsExpanded = value;
                RaisePropertyChanged(nameof(EquipmentLogsTappedCommand));
                RaisePropertyChanged(nameof(EquipmentLogsExpanded));
            }
        }

        /// <summary>
        /// Expands or collapses the Notes section
        /// </summary>
        public bool NoteLogsExpanded
        {
            // Shared by the general, safety and quality note lists.
            get => _noteLogsExpanded;

            set
            {
                if (_noteLogsExpanded == value) return;
                _noteLogsExpanded = value;
                RaisePropertyChanged(nameof(NoteLogsTappedCommand));
                RaisePropertyChanged(nameof(NoteLogsExpanded));
            }
        }

        /// <summary>
        /// Expands or collapses the Call Logs section
        /// </summary>
        public bool CallLogsExpanded
        {
            // Starts collapsed and is flipped by CallLogsTappedCommand.
            get => _callLogsExpanded;

            set
            {
                if (_callLogsExpanded == value) return;
                _callLogsExpanded = value;
                RaisePropertyChanged(nameof(CallLogsTappedCommand));
                RaisePropertyChanged(nameof(CallLogsExpanded));
            }
        }

        /// <summary>
        /// Type of the left button used in the navigation bar
        /// </summary>
        /// <value>The type of the left button.</value>
        public LeftButtonType LeftButtonType
        {
            // Starts as Menu and is switched to Back at the end of Initialize when the parameters
            // carry an EntityTypeId.
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value)
                    return;
                _leftButtonType = value;
                RaisePropertyChanged(nameof(LeftButtonType));
            }
        }

        /// <summary>
        /// The DailyLog with the information to display
        /// </summary>
        public DailyLog DailyLog
        {
            // Assigned through this setter only on the first successful load. Later loads call
            // Overwrite on the existing instance, so UpdateDailyLogAsync raises the DailyLog
            // notification itself.
            get => _dailyLog;
            set
            {
                if (Equals(_dailyLog, value)) return;
                _dailyLog = value;
                // Re-raises the refresh and action bar commands so bound controls re-read them
                // when a log is first assigned.
                RaisePropertyChanged(nameof(RefreshDetailsCommand));
                RaisePropertyChanged(nameof(ActionBarTappedCommand));
                RaisePropertyChanged(nameof(DailyLog));
            }
        }

        /// <summary>
        /// Fetched from the assignment service after each successful core load, using the log's
        /// responsible assignment id and type.
        /// </summary>
        public Assignment ResponsibleAssignment
        {
            get => _responsibleAssignment;
            set
            {
                if (Equals(_responsibleAssignment, value)) return;
                _responsibleAssignment = value;
                RaisePropertyChanged(nameof(ResponsibleAssignment));
            }
        }

        /// <summary>
        /// False only when the log's state is HasNoWork.
        /// </summary>
        public bool HasWorkDone
        {
            get => _hasWorkDone;
            set
            {
                if (_hasWorkDone == value) return;
                _hasWorkDone = value;
                RaisePropertyChanged(nameof(HasWorkDone));
            }
        }

        /// <summary>
        /// Created lazily on first use and then reused. Every loader passes its token and checks it
        /// first, so once it is cancelled each loader throws at its first
        /// ThrowIfCancellationRequested instead of querying services.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());
        #endregion Properties

        #region Methods
        /// <summary>
        /// ViewModel constructor
        /// </summary>
        public ReviewPageViewModel(INavigationService navigationService,
                                    IDailyLogNavigationService teamNavigationService,
                                    IEventAggregator eventAggregator,
                                    INavigationMenuViewModel navigationMenuViewModel,
                                    ILogger logger
        ) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.DailyLog)
        {
        }

        /// <summary>
        /// Initialize the PageModel with given parameters
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            // Runs the base initialisation first, so base state such as the sync manager and
            // services used below is in place.
            base.Initialize(parameters);

            _dailyLogIdentifier = default(ProjectItemIdentifier);
            // Reads the log's identifier from the navigation parameters; the identifier is then
            // used by every loader and sync filter.
            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);

            // Exposes the log's project to the base class via ProjectIdentifier.
            ProjectIdentifier = _dailyLogIdentifier.ProjectIdentifier;

            // An ItemId of zero skips the background pull, and RefreshDetails treats the same
            // value as nothing to sync.
            if (_dailyLogIdentifier.ItemId != 0)
            {
                // Same call as in RefreshDetails except for the first flag, which is false here
                // and true there.
                SyncManager.StartBackgroundPull<DailyLog, ProjectItemIdentifier>(_dailyLogIdentifier, false, true, false);
            }

            // Loaded first and awaited in sequence, because each child loader does nothing while
            // DailyLog is still null. Since Initialize is async void, the navigation call returns
            // before these loads complete.
            await UpdateDailyLogAsync();
            await UpdateWeatherInfoAsync();
            await UpdateWorkLogInfoAsync();
            await UpdateActivityLogInfoAsync();
            await UpdateEquipmentLogInfoAsync();
            await UpdateNotesInfoAsync();
            await UpdateCallLogInfoAsync();

            // Opened with an entity type parameter, the page shows a back button instead of the
            // menu button.
            if (parameters.ContainsKey("EntityTypeId"))
                LeftButtonType = LeftButtonType.Back;
        }

        /// <summary>
		/// Adds event subscriptions
		/// </summary>
		/// <param name="subscriber">The subscriber through which the event subscriptions should occur.</param>
		protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Any post-state change event reloads the core log; the event payload is discarded.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async _ => await UpdateDailyLogAsync());
            // Per-section sync notifications are routed through OnDailyLogSync, which reloads only
            // the affected section.
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(OnDailyLogSync);
        }

        /// <summary>
        /// Command for signing a dailyLog
        /// </summary>
        public ICommand SignDailyLogCommand => _signDailyLogCommand ?? (_signDailyLogCommand = new Command(SignDailyLog));

        /// <summary>
        /// Command for refreshing daily log details.
        /// </summary>
        public ICommand RefreshDetailsCommand => _updateDailyLogDetails ?? (_updateDailyLogDetails = new DelegateCommand(RefreshDetails));


        /// <summary>
        /// Command for the weather div TapGesture.
        /// </summary>
        public ICommand WeatherTappedCommand => _weatherTappedCommand ?? (_weatherTappedCommand = new DelegateCommand(ExpandCollapseWeather));

        /// <summary>
        /// Command for the Work Logs div TapGesture.
        /// </summary>
        public ICommand WorkLogsTappedCommand => _workLogsTappedCommand ?? (_workLogsTappedCommand = new DelegateCommand(ExpandCollapseWorkLogs));

        /// <summary>
        /// Command for the Activity Logs div TapGesture.
        /// </summary>
        public ICommand ActivityLogsTappedCommand => _activityLogsTappedCommand ?? (_activityLogsTappedCommand = new DelegateCommand(ExpandCollapseActivityLogs));

        /// <summary>
        /// Command for the Equipment Logs div TapGesture.
        /// </summary>
        public ICommand EquipmentLogsTappedCommand => _equipmentLogsTappedCommand ?? (_equipmentLogsTappedCommand = new DelegateCommand(ExpandCollapseEquipmentLogs));

        /// <summary>
        /// Command for the Note Logs div TapGesture.
        /// </summary>
        public ICommand NoteLogsTappedCommand => _noteLogsTappedCommand ?? (_noteLogsTappedCommand = new DelegateCommand(ExpandCollapseNoteLogs));

        /// <summary>
        /// Command for the CallLogs div TapGesture.
        /// </summary>
        public ICommand CallLogsTappedCommand => _callLogsTappedCommand ?? (_callLogsTappedCommand = new DelegateCommand(ExpandCollapseCallLogs));


        /// <summary>
        /// Toggles the capture detail view
        /// </summary>
        public ICommand ToggleCapturedWeatherDetailsCommand =>
            _toggleCapturedWeatherDetailsCommand ?? (_toggleCapturedWeatherDetailsCommand = new DelegateCommand(ToggleCaptureDetails));

        /// <summary>
        /// Runs MoveDailyLogState, which chooses signing or reopening from the log's current state.
        /// </summary>
        public ICommand ActionBarTappedCommand => _actionBarTappedCommand ?? (_actionBarTappedCommand = new DelegateCommand(MoveDailyLogState));

        /// <summary>
        /// Wraps the async PDF navigation in a DelegateCommand through an async lambda.
        /// </summary>
        public ICommand GeneratePdfTapped => _generatePdfTapped ?? (_generatePdfTapped = new DelegateCommand(async() => await OpenGeneratePdfView()));
        /// <summary>
        /// Null unless assigned from outside this class. When set, ReopenDailyLog executes it with
        /// the log's identifier instead of pushing the detail page itself.
        /// </summary>
        public ICommand SwitchToDetailCommand
        {
            get => _switchToDetailCommand;
            set
            {
                if (Equals(_switchToDetailCommand, value)) return;
                _switchToDetailCommand = value;
                RaisePropertyChanged(nameof(SwitchToDetailCommand));
            }
        }

		/// <summary>
		/// Event triggered when a sync operation state change occurs.
		/// </summary>
		/// <param name="syncStateChange">Information about the event.</param>
		protected override void OnSyncChanged(SyncStateChanged syncStateChange)
		{
			// The base handler runs first; this override only adds handling for syncs of this
			// particular log.
			base.OnSyncChanged(syncStateChange);

			// Ignores syncs of other entity types and of other daily logs by matching both the
			// sync type and the identifier.
			if (syncStateChange.SyncType == typeof(DailyLog) && syncStateChange.Id is ProjectItemIdentifier dailyLogIdentifier && dailyLogIdentifier.Equals(_dailyLogIdentifier))
			{
				// User-requested syncs drive IsRequestedRefresh through the main thread, while
				// background syncs set IsFetchingData directly.
				if (syncStateChange.IsUserRequested)
				{
					Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = syncStateChange.IsBusy);
				}
				else
				{
					IsFetchingData = syncStateChange.IsBusy;
				}
			}
		}

		/// <summary>
		/// Handle Refreshing the Details of this DailyLog
		/// </summary>
		private void RefreshDetails()
		{
			// Raised at once so the view shows activity; the first two branches below clear it
			// again on the main thread.
			IsRequestedRefresh = true;

			// Nothing to refresh until a log has loaded.
			if (DailyLog == null)
			{
                Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = false);
            }
			else if (_dailyLogIdentifier.ItemId == 0 || SyncManager.IsSyncingItem<DailyLog>(_dailyLogIdentifier))
			{
				// Reached for an unsaved log (ItemId zero) or when a sync of this log is already
				// running, so no second pull is started.
				Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = false);
			}
			else if (_dailyLogIdentifier.ItemId != 0)
			{
				// Leaves IsRequestedRefresh set; OnSyncChanged later assigns it from the busy
				// state of user-requested syncs for this log.
				SyncManager.StartBackgroundPull<DailyLog, ProjectItemIdentifier>(_dailyLogIdentifier, true, true, false);
			}
		}
        /// <summary>
        /// Each tap handler flips its own section flag, and the setter then raises the flag and its
        /// command.
        /// </summary>
        private void ExpandCollapseWeather()
        {
            WeatherExpanded = !WeatherExpanded;
        }

        private void ExpandCollapseWorkLogs()
        {
            WorkLogsExpanded = !WorkLogsExpanded;
        }

        private void ExpandCollapseActivityLogs()
        {
            ActivityLogsExpanded = !ActivityLogsExpanded;
        }

        private void ExpandCollapseEquipmentLogs()
        {
            EquipmentLogsExpanded = !EquipmentLogsExpanded;
        }

        private void ExpandCollapseNoteLogs()
        {
            NoteLogsExpanded = !NoteLogsExpanded;
        }

        private void ExpandCollapseCallLogs()
        {
            CallLogsExpanded = !CallLogsExpanded;
        }

        /// <summary>
        /// Flips the shared flag first, then pushes the new value into every existing cell on the
        /// main thread. Cells built later receive the flag through their constructor in
        /// UpdateWeatherInfoAsync.
        /// </summary>
        private void ToggleCaptureDetails()
        {
            ShowExpandedCaptures = !ShowExpandedCaptures;
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (CapturedWeatherCellViewModel cellViewModel in CapturedWeather)
                {
                    cellViewModel.ShowFullDetails = ShowExpandedCaptures;
                }
            });
        }

        /// <summary>
        /// Updates the DailyLog info from the service
        /// </summary>
        private async void OnDailyLogSync(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Only notifications for this log's identifier are handled. The switch sends each
            // section key to its loader, and keys not listed are ignored.
            if (dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
                switch (dailyLogSyncIdentifierAndKey.SyncKey)
                {
                    case DailyLogSyncKey.CoreData:
                        await UpdateDailyLogAsync();
                        break;
                    // Three weather-related keys share one loader, because UpdateWeatherInfoAsync
                    // rebuilds observations, captures and summary together.
                    case DailyLogSyncKey.CapturedWeather:
                    case DailyLogSyncKey.CapturedWeatherSummary:
                    case DailyLogSyncKey.Weather:
                        await UpdateWeatherInfoAsync();
                        break;
                    case DailyLogSyncKey.WorkLogs:
                        await UpdateWorkLogInfoAsync();
                        break;
                    case DailyLogSyncKey.ActivityLogs:
                        await UpdateActivityLogInfoAsync();
                        break;
                    case DailyLogSyncKey.EquipmentLogs:
                        await UpdateEquipmentLogInfoAsync();
                        break;
                    case DailyLogSyncKey.Notes:
                        await UpdateNotesInfoAsync();
                        break;
                    case DailyLogSyncKey.CallLogs:
                        await UpdateCallLogInfoAsync();
                        break;
                }
        }

        /// <summary>
        /// Updates the DailyLog info from the service
        /// </summary>
        private async Task UpdateDailyLogAsync()
        {
            // Throws rather than returns once the shared token is cancelled, so the caller sees an
            // OperationCanceledException.
            Cts.Token.ThrowIfCancellationRequested();

            // Returns silently if property injection has not yet supplied the services.
            if (DailyLogService == null || RoleService == null) return;
            // ConfigureAwait(false) lets the rest of the method continue off the UI thread, which
            // is why the DailyLog update is posted to the main thread below.
            var result = await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier.ItemId, Cts.Token).ConfigureAwait(false);

            // The permission checks pass CancellationToken.None, so they are not tied to the
            // shared token.
            var canComplete =
                await RoleService.CheckIfUserCanCompleteDailyLog(_dailyLogIdentifier.ItemId, CancellationToken.None).ConfigureAwait(false);
            CanComplete = canComplete;

            var canReOpen =
                await RoleService.CheckIfUserCanReOpenDailyLog(_dailyLogIdentifier.ItemId, CancellationToken.None).ConfigureAwait(false);
            CanReOpen = canReOpen;

            var isProjectEditor =
                await RoleService.CheckIfUserCanCreateDailyLogs(_dailyLogIdentifier.ProjectId, CancellationToken.None).ConfigureAwait(false);
            IsProjectEditor = isProjectEditor;

            // The fetched log is applied on the main thread because views bind to DailyLog and the
            // properties derived from it.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (result != null)
                {
                    // The first load assigns the result of Copy through the setter. Later loads
                    // Overwrite the existing instance so views keep the same object.
                    if (DailyLog == null)
                        DailyLog = DailyLog.Copy(result);
                    else
                        DailyLog.Overwrite(result);

                    // determine role stuff
                    IsAssignedToMe = DailyLog.ResponsibleAssignmentId ==
                                      AppSettingService.CurrentUserGlobalUserId;
                    // Any state other than HasNoWork counts as having work.
                    HasWorkDone = DailyLog.State != DailyLogState.HasNoWork;
                    // Awaited inside the posted lambda, so the assignment lookup finishes after
                    // the rest of UpdateDailyLogAsync has returned.
                    ResponsibleAssignment = await AssignmentService.GetAssignment(DailyLog.ResponsibleAssignmentId, DailyLog.ResponsibleAssignmentType);

                    // Shown only once a log is present, so the action bar never appears for a
                    // failed or empty fetch.
                    ActionBarIsVisible = true;
                    // The "d" format uses this instance's ShortDatePattern, and month
                    // abbreviations come from the invariant data of a fresh DateTimeFormatInfo
                    // rather than the device culture.
                    var dateFormat = new DateTimeFormatInfo { ShortDatePattern = "dd MMM yyyy" };
                    AssignedDate = DailyLog.AssignedDate.ToString("d", dateFormat);
                    // Only the date parts are compared, using the device's local date.
                    Today = DateTime.Today.Date == DailyLog.AssignedDate.Date ? FieldLocalization.Today : string.Empty;
                }

                // Raised even when the fetch returned null, and needed after Overwrite because
                // that path bypasses the setter.
                RaisePropertyChanged(nameof(DailyLog));
            });
        }

        /// <summary>
        /// Updates the Weather Observation info
        /// </summary>
        private async Task UpdateWeatherInfoAsync()
        {
            // Like the other loaders, this throws when the shared token is cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            // Skipped entirely until the core log is loaded, since the capture queries below need
            // its ClientId and Id.
            if (DailyLog != null)
            {
                var weatherObservations = await DailyLogWeatherService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, true).ConfigureAwait(false);

                // A null result is treated the same as capture being disabled.
                var captureSettings = await DailyLogWeatherService
                    .GetWeatherCaptureSettingsForDailyLog(DailyLog.ClientId, DailyLog.Id, Cts.Token).ConfigureAwait(false);
                var isCapturing = captureSettings != null && captureSettings.CaptureWeatherObservation;
                // Empty defaults let the projection below run unchanged when weather is not being
                // captured, which yields an empty captured list and a null summary.
                List<DailyLogCapturedWeather> capturedWeather = new List<DailyLogCapturedWeather>();
                List<WeatherCaptureTime> captureTimes = new List<WeatherCaptureTime>();
                DailyLogCapturedWeatherSummary summary = null;

                if (isCapturing)
                {
                    capturedWeather = await DailyLogWeatherService
                    .GetCapturedWeatherForDailyLog(DailyLog.ClientId, DailyLog.Id, Cts.Token).ConfigureAwait(false);
                    captureTimes = await DailyLogWeatherService
                        .GetWeatherCaptureTimesForDailyLog(DailyLog.ClientId, DailyLog.Id, Cts.Token).ConfigureAwait(false);
                    summary = await DailyLogWeatherService
                        .GetCapturedWeatherSummaryForDailyLog(DailyLog.ClientId, DailyLog.Id, Cts.Token).ConfigureAwait(false);
                }


                // A null observation result leaves every weather property untouched, including the
                // capture data fetched above.
                if (weatherObservations != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Exceptions inside the posted lambda are logged and not rethrown, so a
                        // bad item leaves the section as it was before this reload.
                        try
                        {
                            // Wraps each observation with one attachment cell per attachment, each
                            // bound to this log's identifier.
                            var list = weatherObservations
                            .Select(observation => new DailyLogChildWithAttachmentCells<DailyLogWeather>(
                                observation,
                                observation.Attachments.Select(x =>
                                    new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService)))).ToList();

                            WeatherObservations = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWeather>>(list);
                            WeatherObservationsCount = WeatherObservations.Count();
                            IsCapturingWeather = isCapturing;

                            // On a master-detail layout, or when not capturing, expanding is
                            // disabled and details start shown in full. When capturing without
                            // master-detail, details start collapsed and the toggle is offered.
                            CanExpandCaptures = !RuntimePlatformService.ShouldUseMasterDetailPage() && IsCapturingWeather;
                            ShowExpandedCaptures = !CanExpandCaptures;
                            // The summary section is hidden when the summary is dated today.
                            HasSummary = summary != null && DateTime.Now.Date != summary.DateTime.Date;
                            WeatherSummary = summary;

                            // Builds one cell per capture time in ascending order. Each cell takes
                            // the first reading whose time of day equals that capture time
                            // exactly; otherwise its reading is null. For example, capture times
                            // 06:00 and 12:00 with a single reading at 06:00 give two cells, the
                            // second with no reading.
                            var capturedList = captureTimes.OrderBy(x => x.CaptureTime)
                                .Select(captureTime =>
                            {
                                var item = capturedWeather.FirstOrDefault(x =>
                                    x.CapturedDateTime.TimeOfDay == captureTime.CaptureTime);
                                return new CapturedWeatherCellViewModel(item, captureTime.CaptureTime,
                                    ShowExpandedCaptures);
                                
                            }).ToList();

                            // Replaced as a whole so the setter notifies the view and re-raises
                            // the toggle command.
                            CapturedWeather = new ObservableCollection<CapturedWeatherCellViewModel>(capturedList);
                        }
                        catch (Exception e)
                        {
                            Logger.Log($"Exception occurred in : {nameof(UpdateWeatherInfoAsync)} \n {e}");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Updates the Work Log info
        /// </summary>
        private async Task UpdateWorkLogInfoAsync()
        {
            // Throws if the shared token is already cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            // No work logs are loaded until the core log exists.
            if (DailyLog != null)
            {
                var workLogs = await DailyLogWorkService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, true).ConfigureAwait(false);

                // A null result keeps the existing entries and totals.
                if (workLogs != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Cleared and refilled in place on the main thread, so the bound
                        // collection instance stays the same across reloads.
                        WorkLogEntries.Clear();
                        foreach (DailyLogWork workLog in workLogs)
                        {
                            WorkLogEntries.Add
                                (new DailyLogChildWithAttachmentCells<DailyLogWork>(workLog,
                                    workLog.Attachments.Select(x =>
                                        new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                        }

                        // Read after the loop so it matches the refilled collection.
                        WorkLogCount = WorkLogEntries.Count();
                        WorkQuantity = workLogs.Sum(x => x.Quantity.GetValueOrDefault(0));
                        // Multiplies each entry's quantity by its hours before summing, with
                        // missing values as zero; for example, 3 workers at 8 hours plus 2 at 4
                        // hours gives 32.
                        WorkHours = workLogs.Sum(x => x.Quantity.GetValueOrDefault(0) * x.Hours.GetValueOrDefault(0));
                    });
                }
            }
        }

        /// <summary>
        /// Updates the Equipment Log info
        /// </summary>
        private async Task UpdateEquipmentLogInfoAsync()
        {
            // Throws if the shared token is already cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            // No equipment logs are loaded until the core log exists.
            if (DailyLog != null)
            {
                var equipmentLogs = await DailyLogEquipmentService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, true).ConfigureAwait(false);

                // A null result keeps the existing entries and totals.
                if (equipmentLogs != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Cleared and refilled in place, unlike the activity and note lists, which
                        // are replaced.
                        EquipmentLogEntries.Clear();
                        foreach (DailyLogEquipment equipmentLog in equipmentLogs)
                        {
                            EquipmentLogEntries.Add
                                (new DailyLogChildWithAttachmentCells<DailyLogEquipment>(equipmentLog,
                                     equipmentLog.Attachments.Select(x =>
                                        new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                        }

                        // Read after the loop so it matches the refilled collection.
                        EquipmentLogCount = EquipmentLogEntries.Count();
                        EquipmentQuantity = equipmentLogs.Sum(x => x.Quantity.GetValueOrDefault(0));
                        // Total equipment hours weight each entry's hours by its quantity,
                        // treating missing values as zero.
                        EquipmentHours = equipmentLogs.Sum(x => x.Quantity.GetValueOrDefault(0) * x.Hours.GetValueOrDefault(0));
                    });
                }
            }
        }

        /// <summary>
        /// Updates the Activity Log info
        /// </summary>
        private async Task UpdateActivityLogInfoAsync()
        {
            // Throws if the shared token is already cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            // No activities are loaded until the core log exists.
            if (DailyLog != null)
            {
                var activityLogs = await DailyLogActivityService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, true).ConfigureAwait(false);

                // A null result keeps the existing three lists.
                if (activityLogs != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Exceptions while building the lists are logged, not rethrown; lists
                        // replaced before the failure stay in their partial state.
                        try
                        {
                            // Fresh collections replace the old ones, and each setter raises its
                            // count, which is zero at that moment.
                            AccidentEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
                            DeliveryEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
                            VisitorEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();

                            foreach (DailyLogActivity activityLog in activityLogs)
                            {
                                // Activities of any type other than the three handled here are
                                // dropped from the review.
                                switch (activityLog.DailyLogActivityTypeId)
                                {
                                    // Accident
                                    case DailyLogActivityType.Accident:
                                        AccidentEntries.Add
                                            (new DailyLogChildWithAttachmentCells<DailyLogActivity>(activityLog,
                                                activityLog.Attachments.Select(x =>
                                                    new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                                        break;
                                    // Delivery
                                    case DailyLogActivityType.Delivery:
                                        DeliveryEntries.Add
                                            (new DailyLogChildWithAttachmentCells<DailyLogActivity>(activityLog,
                                                activityLog.Attachments.Select(x =>
                                                    new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                                        break;
                                    // Visitors
                                    case DailyLogActivityType.Visitor:
                                        VisitorEntries.Add
                                            (new DailyLogChildWithAttachmentCells<DailyLogActivity>(activityLog,
                                                activityLog.Attachments.Select(x =>
                                                    new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                                        break;
                                }
                            }

                            // Needed because Add does not notify the computed counts; without
                            // these, the views would keep showing the zero raised when the
                            // collections were replaced.
                            RaisePropertyChanged(nameof(AccidentCount));
                            RaisePropertyChanged(nameof(DeliveryCount));
                            RaisePropertyChanged(nameof(VisitorCount));
                        }
                        catch (Exception e)
                        {
                            Logger.Log($"Exception occurred in : {nameof(UpdateActivityLogInfoAsync)} \n {e}");
                        }
                    });
                }
            }

        }


        /// <summary>
        /// Updates the Note Logs detail info
        /// </summary>
        private async Task UpdateNotesInfoAsync()
        {
            // Throws if the shared token is already cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            // No notes are loaded until the core log exists.
            if (DailyLog != null)
            {
                var notes = await DailyLogNoteService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, true).ConfigureAwait(false);
                // A null result keeps the existing three note lists.
                if (notes != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            // Replaced rather than cleared, so each setter raises its count, which
                            // is then re-raised after filling.
                            NotesEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();
                            SafetyEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();
                            QualityEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();

                            foreach (DailyLogNote itemNote in notes)
                            {
                                // Notes of any type other than the three handled here are not
                                // shown.
                                switch (itemNote.DailyLogNoteTypeId)
                                {
                                    // General Note
                                    case DailyLogNoteType.NoteIssueConcern:
                                        NotesEntries.Add
                                            (new DailyLogChildWithAttachmentCells<DailyLogNote>(itemNote,
                                                itemNote.Attachments.Select(x =>
                                                   new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                                        break;
                                    // Safety/Security Note
                                    case DailyLogNoteType.SafetyObservation:
                                        SafetyEntries.Add
                                           (new DailyLogChildWithAttachmentCells<DailyLogNote>(itemNote,
                                               itemNote.Attachments.Select(x =>
                                                  new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                                        break;
                                    // Quality Note
                                    case DailyLogNoteType.QualityObservation:
                                        QualityEntries.Add
                                           (new DailyLogChildWithAttachmentCells<DailyLogNote>(itemNote,
                                              itemNote.Attachments.Select(x =>
                                                  new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                                        break;
                                }
                            }

                            // Needed because adding items does not notify the computed counts.
                            RaisePropertyChanged(nameof(NotesCount));
                            RaisePropertyChanged(nameof(SafetyCount));
                            RaisePropertyChanged(nameof(QualityCount));
                        }
                        catch (Exception e)
                        {
                            // A failure part way through leaves the lists as far as they were
                            // filled and is only logged.
                            Logger.Log($"Exception occurred in : {nameof(UpdateNotesInfoAsync)} \n {e}");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Updates the Call Logs info for the dailylog
        /// </summary>
        private async Task UpdateCallLogInfoAsync()
        {
            // Throws if the shared token is already cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            // No call logs are loaded until the core log exists.
            if (DailyLog != null)
            {
                // Call logs are the only children fetched with the third GetChildren argument set
                // to false.
                var callLogs = await DailyLogCallsService
                    .GetChildren(_dailyLogIdentifier, Cts.Token, false).ConfigureAwait(false);

                // A null result keeps the existing entries and quantity.
                if (callLogs != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Cleared and refilled in place on the main thread.
                        CallLogEntries.Clear();
                        foreach (DailyLogCallLog callLog in callLogs)
                        {
                            CallLogEntries.Add
                                (new DailyLogChildWithAttachmentCells<DailyLogCallLog>(callLog,
                                    callLog.Attachments.Select(x =>
                                        new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService))));
                        }
                        // Counted from the source list, which equals the refilled collection's
                        // size once the loop finishes.
                        CallQuantity = callLogs.Count();
                    });
                }
            }
        }

        /// <summary>
        /// Override that returns one identifier per daily log the service returns for the project,
        /// in the service's order.
        /// </summary>
        protected override async Task<List<ProjectItemIdentifier>> GetEntityList(int projectId)
        {
            var dailyLogList = await DailyLogService.GetDailyLogsAsync(projectId, Cts.Token).ConfigureAwait(false);
            return dailyLogList.Select(x => new ProjectItemIdentifier(x)).ToList();
        }
        /// <summary>
        /// Complete or Re-Open event handler
        /// </summary>
        private void MoveDailyLogState()
        {
            // Submitted logs are signed, approved or no-work logs are reopened, and any other
            // state leaves the tap without effect.
            switch (DailyLog.State)
            {
                case DailyLogState.Submitted:
                    SignDailyLog();
                    break;
                case DailyLogState.Approved:
                case DailyLogState.HasNoWork:
                    ReopenDailyLog();
                    break;
            }
        }

        /// <summary>
        /// Opens the PDF generation options page for this log through the team navigation service.
        /// </summary>
        private async Task OpenGeneratePdfView()
        {
            await TeamNavigationService.PushPdfGenerationOptionsPage(_dailyLogIdentifier);
        }
        /// <summary>
        /// Performs the Sign Daily Log operation
        /// </summary>
        private void SignDailyLog()
        {
            // Without complete permission the call returns without changing state or navigating.
            if (!CanComplete) return;

            // The state change and send are posted to the main thread and not awaited. The new
            // state is Approved, and the previous state is recorded as Submitted in integer form.
            Device.BeginInvokeOnMainThread(async () =>
            {
                DailyLog.State = DailyLogState.Approved;
                DailyLog.PreviousState = (int)DailyLogState.Submitted;
                await DailyLogService.SendUpdatedDailyLog(DailyLog,Cts.Token).ConfigureAwait(false);
            });

            // Runs right after the work is posted, so navigation back starts without waiting for
            // the send to finish.
            GoBack();
        }

        /// <summary>
        /// Performs the Re-Open Daily Log operation
        /// </summary>
        private async void ReopenDailyLog()
        {
            // The date in the prompt uses the "MMM dd, yyyy" pattern with the current culture,
            // unlike AssignedDate.
            var messageText = string.Format(DailyLogLocalization.ReopenMessageText, ModuleNames.DailyLog, DailyLog.AssignedDate.ToString("MMM dd, yyyy"));
            var reopen = await PageDialogService.DisplayAlertAsync(DailyLogLocalization.ReopenMessageTitle, messageText, DailyLogLocalization.Reopen,
                FieldLocalization.Cancel);

            // Declining the prompt leaves the log and the page unchanged.
            if (!reopen) return;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // A no-work log goes back to Created and an approved log to Opened, each recording
                // the state it left. A log in any other state is sent with its state unchanged.
                if (DailyLog.State == DailyLogState.HasNoWork)
                {
                    DailyLog.State = DailyLogState.Created;
                    DailyLog.PreviousState = (int)DailyLogState.HasNoWork;
                }
                else if (DailyLog.State == DailyLogState.Approved)
                {
                    DailyLog.State = DailyLogState.Opened;
                    DailyLog.PreviousState = (int)DailyLogState.Approved;
                }

                await DailyLogService.SendUpdatedDailyLog(DailyLog,Cts.Token).ConfigureAwait(false);
            });

            // A host-supplied SwitchToDetailCommand takes precedence over pushing a new detail
            // page. Both paths run without waiting for the posted send to finish.
            if (SwitchToDetailCommand != null)
            {
                SwitchToDetailCommand.Execute(_dailyLogIdentifier);
            }
            else
            {
                await TeamNavigationService.PushDailyLogDetailPage(_dailyLogIdentifier, true, IsNextPreviousVisible);
            }
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// Backing fields for the injected services. They stay null until Unity sets the matching
        /// properties.
        /// </summary>
        private IDailyLogService _dailyLogService;
        private IDailyLogRoleService _roleService;
        private IAssignmentService _assignmentService;
        private IDailyLogCallsService _dailyLogCallsService;
        private IDailyLogEquipmentService _dailyLogEquipmentService;
        private IDailyLogNoteService _dailyLogNoteService;
        private IDailyLogActivityService _dailyLogActivityService;
        private IDailyLogWorkService _dailyLogWorkService;
        private IDailyLogWeatherService _dailyLogWeatherService;
        /// <summary>
        /// The list fields start as empty collections, so the Clear and Add loaders and the Count
        /// getters work before the first reload.
        /// </summary>
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWeather>> _weatherObservations = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWeather>>();
        private ObservableCollection<CapturedWeatherCellViewModel> _capturedWeather = new ObservableCollection<CapturedWeatherCellViewModel>();
        private DailyLogCapturedWeatherSummary _weatherSummary;
        /// <summary>
        /// Default until Initialize reads it from the navigation parameters. Every service query,
        /// sync filter and navigation call for this log uses it.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWork>> _workLogEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogWork>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogEquipment>> _equipmentLogEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogEquipment>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogCallLog>> _callLogEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogCallLog>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> _accidentEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> _deliveryEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> _visitorEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> _notesEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> _safetyEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();
        private ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> _qualityEntries = new ObservableCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();
        private string _assignedDate;
        /// <summary>
        /// Starts empty so the "today" label shows nothing before the first load.
        /// </summary>
        private string _today = string.Empty;
        private bool _isAssignedToMe;
        private int _workQuantity;
        private double _workHours;
        private bool _isCapturingWeather;
        private bool _hasSummary;
        private bool _showExpandedCaptures;
        private bool _canExpandCaptures;
        private int _equipmentQuantity;
        private double _equipmentHours;
        private int _callQuantity;
        private bool _canComplete;
        private bool _canReOpen;
        private bool _isProjectEditor;
        /// <summary>
        /// The action bar stays hidden until UpdateDailyLogAsync receives a log.
        /// </summary>
        private bool _actionBarIsVisible = false;
        private int _weatherObservationsCount;
        private int _workLogCount;
        private int _equipmentLogCount;
        private bool _weatherExpanded = false;
        private bool _workLogsExpanded = false;
        private bool _activityLogsExpanded = false;
        private bool _equipmentLogsExpanded = false;
        private bool _noteLogsExpanded = false;
        private bool _callLogsExpanded = false;
        /// <summary>
        /// Menu until Initialize finds an EntityTypeId parameter and switches it to Back.
        /// </summary>
        private LeftButtonType _leftButtonType = LeftButtonType.Menu;
        /// <summary>
        /// Null until the first successful core load; the child loaders and RefreshDetails test for
        /// that.
        /// </summary>
        private DailyLog _dailyLog;
        private Assignment _responsibleAssignment;
        private ICommand _switchToDetailCommand;
        private bool _hasWorkDone;


        /// <summary>
        /// Typed as ICommand because it holds a Xamarin.Forms Command, while the other lazily built
        /// commands are Prism DelegateCommands.
        /// </summary>
        private ICommand _signDailyLogCommand;
        private DelegateCommand _updateDailyLogDetails;
        private DelegateCommand _weatherTappedCommand;
        private DelegateCommand _workLogsTappedCommand;
        private DelegateCommand _activityLogsTappedCommand;
        private DelegateCommand _equipmentLogsTappedCommand;
        private DelegateCommand _noteLogsTappedCommand;
        private DelegateCommand _callLogsTappedCommand;
        /// <summary>
        /// Created on first access through Cts and then shared by all loaders and service calls
        /// that take a token.
        /// </summary>
        private CancellationTokenSource _cts;
        private DelegateCommand _toggleCapturedWeatherDetailsCommand;
        private DelegateCommand _actionBarTappedCommand;
        private DelegateCommand _generatePdfTapped;
        #endregion Fields
    }
}
