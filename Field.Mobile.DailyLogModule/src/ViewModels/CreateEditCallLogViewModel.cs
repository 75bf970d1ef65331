/*
 * Backs the screen that creates or edits one call entry in a daily log. Initialize either loads an
 * existing call by its client id or builds a new one linked to the daily log, and on a restored
 * launch it first refills the form from data saved at suspension. The form fields (Description,
 * Caller, Time, Hours, Minutes) stay apart from CallLog until SaveCallLog copies them across,
 * validates, sends the call and navigates away. GoBack compares the same fields against CallLog to
 * decide whether to ask about unsaved changes. Duration is edited in 15-minute steps through Hours
 * and Minutes, and _cts supplies the token for loading the call and its attachments.
 */
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using ILogger = Field.Mobile.Common.Services.Interfaces.ILogger;
using Strings = Field.Strings.DailyLogLocalization;
using FieldStrings = Field.Strings.FieldLocalization;
using Field.DTOs;
using Field.DTOs.Enums;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class CreateEditCallLogViewModel : BaseCreateEditDailyLogChildViewModel
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDailyLogCallsService _dailyLogCallsService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DailyLogCallLog _callLog;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _description;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _caller;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isNameErrorVisible = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isTimeErrorVisible = false;

        /// <summary>
        /// Null means no call time has been chosen, which SaveCallLog treats as a validation error.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimeSpan? _time;

        /// <summary>
        /// Only SetViewModelProperties sets this, so it keeps the loaded duration and does not
        /// follow the Hours and Minutes steppers; DeleteCallLog reads it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _durationInMinutes;

        /// <summary>
        /// Hours and Minutes together form the edited duration; when both are zero, saving and
        /// suspending keep CallLog's existing DurationMinutes rather than writing zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _hours;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _minutes;

        /// <summary>
        /// Shown when a loaded call has a duration or the user opens the picker; hidden for a new
        /// call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _timePickerVisible;

        private ICommand _backCommand;
        private ICommand _completeCommand;
        private ICommand _deleteCallLogCommand;
        private ICommand _addAttachmentCommand;
        private DelegateCommand _incrementCommand;
        private DelegateCommand _decrementCommand;
        private DelegateCommand _openTimePickerCommand;
        /// <summary>
        /// Its token is passed to GetChild and to the attachment lookup.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Set by Initialize from the presence of the "IsFirstCreate" key; SaveCallLog uses it to
        /// choose between opening the call list and popping back.
        /// </summary>
        private bool _shouldNavigateToList = false;

        /// <summary>
        /// The Dependency attribute lets Unity fill this property after construction, so the
        /// property must already be set when Initialize loads or when SaveCallLog sends a call.
        /// </summary>
        [Dependency]
        public IDailyLogCallsService DailyLogCallsService
        {
            get { return _dailyLogCallsService; }
            set
            {
                if (Equals(_dailyLogCallsService, value))
                    return;
                _dailyLogCallsService = value;
                RaisePropertyChanged(nameof(DailyLogCallsService));
            }
        }

        public DailyLogCallLog CallLog
        {
            get { return _callLog; }
            set
            {
                if (Equals(_callLog, value))
                    return;
                _callLog = value;
                RaisePropertyChanged(nameof(CallLog));
            }
        }
        
        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public string Caller
        {
            get { return _caller; }
            set
            {
                if (string.Equals(_caller, value, StringComparison.Ordinal))
                    return;
                _caller = value;
                RaisePropertyChanged(nameof(Caller));
            }
        }

        public bool IsNameErrorVisible
        {
            get { return _isNameErrorVisible; }
            set
            {
                if (_isNameErrorVisible == value)
                    return;
                _isNameErrorVisible = value;
                RaisePropertyChanged(nameof(IsNameErrorVisible));
            }
        }

        public bool IsTimeErrorVisible
        {
            get { return _isTimeErrorVisible; }
            set
            {
                if (_isTimeErrorVisible == value)
                    return;
                _isTimeErrorVisible = value;
                RaisePropertyChanged(nameof(IsTimeErrorVisible));
            }
        }

        public TimeSpan? Time
        {
            get { return _time; }
            set
            {
                if (Equals(Time, value))
                    return;
                _time = value;
                RaisePropertyChanged(nameof(Time));
            }
        }

        public int? DurationInMinutes
        {
            get { return _durationInMinutes; }
            set
            {
                if (Equals(DurationInMinutes, value))
                    return;
                _durationInMinutes = value;
                RaisePropertyChanged(nameof(DurationInMinutes));
            }
        }

        public int Hours
        {
            get { return _hours; }
            set
            {
                if (_hours == value)
                    return;
                _hours = value;
                // Change notices are also raised for both step commands so bindings re-read them
                // whenever the duration moves.
                RaisePropertyChanged(nameof(IncrementCommand));
                RaisePropertyChanged(nameof(DecrementCommand));
                RaisePropertyChanged(nameof(Hours));
            }
        }

        public int Minutes
        {
            get { return _minutes; }
            set
            {
                if (_minutes == value)
                    return;
                _minutes = value;
                RaisePropertyChanged(nameof(IncrementCommand));
                RaisePropertyChanged(nameof(DecrementCommand));
                RaisePropertyChanged(nameof(Minutes));
            }
        }

        public bool TimePickerVisible
        {
            get => _timePickerVisible;
            set
            {
                if (_timePickerVisible == value)
                    return;
                _timePickerVisible = value;
                RaisePropertyChanged(nameof(TimePickerVisible));
            }
        }

        /// <summary>
        /// Each command is created on first read and cached in its backing field.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new Command(GoBack));
        public ICommand CompleteCommand => _completeCommand ?? (_completeCommand = new Command(async () => await SaveCallLog()));
        public ICommand DeleteCallLogCommand => _deleteCallLogCommand ?? (_deleteCallLogCommand = new Command(async () => await DeleteCallLog()));
        /// <summary>
        /// CallLog's ids are read when the command runs, so attachments go to whichever call is
        /// loaded at that moment.
        /// </summary>
        public ICommand AddAttachmentComand => _addAttachmentCommand ?? (_addAttachmentCommand = new Command(async () => await AddAttachment(AttachmentEntityType.DailyLogCallLog, CallLog.Id, CallLog.ClientId)));
        public ICommand IncrementCommand => _incrementCommand ?? (_incrementCommand = new DelegateCommand(IncrementMinutes));

        public ICommand DecrementCommand => _decrementCommand ?? (_decrementCommand = new DelegateCommand(DecrementMinutes));
        public ICommand OpenTimePickerCommand => _openTimePickerCommand ?? (_openTimePickerCommand = new DelegateCommand(OpenTimePicker));

        public CreateEditCallLogViewModel(INavigationService navigationService, IDailyLogNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(
            navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Order matters: restored state fills the form before the call is loaded, and the load
        /// then decides whether those values are overwritten.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            Guid callLogClientId = Guid.Empty;
            base.Initialize(parameters);

            var restoredState = false;
            if (parameters.ShouldRestoreState())
            {
                if (parameters.TryGetValue<string>("CallLogClientId", out var callLogClientIdAsString))
                {
                    // A failed parse leaves Guid.Empty, which sends the flow down the new-call
                    // branch below, keeping any restored form values.
                    Guid.TryParse(callLogClientIdAsString, out callLogClientId);
                }

                // Get any saved state data
                var callLogRestore = StateRestoreService.GetSavedStateData<DailyLogCallLog>("CreateEditCallLogData");
                if (callLogRestore != null)
                {
                    SetViewModelProperties(callLogRestore);
                    restoredState = true;
                }
            }
            else
            {
                parameters.TryGetValue("CallLogClientId", out callLogClientId);
            }

            // Find the identifier so we can know if it is a new item.
            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);
            // Only whether the key exists matters; its value is never read.
            _shouldNavigateToList = parameters.ContainsKey("IsFirstCreate");

            if (callLogClientId != Guid.Empty)
            {
                // With restored state, CallLog holds the stored values while the form holds the
                // restored edits, so GoBack will see those edits as unsaved changes.
                CallLog = await DailyLogCallsService.GetChild(callLogClientId, _cts.Token);
                await UpdateAttachmentsAsync();

                // A restored screen skips this block, so no background pull or telemetry runs and
                // the restored edits stay in the view model properties.
                if (CallLog != null && !restoredState)
                {
                    SetViewModelProperties(CallLog);
                    SyncManager.StartBackgroundPull<DailyLogCallLog, DailyLogCallLog>(CallLog, false, true);
                    CallLog.AddTelemetryEvent("ItemDetail", "EditingCall");
                }
                else if (CallLog == null)
                {
                    // A missing call falls back to a blank new call; form fields already filled
                    // from restored state are not cleared by CreateNewCallLog.
                    CreateNewCallLog(_dailyLogIdentifier);
                    Logger.Log($"[CreateEditCallLogViewModel.OnNavigatingTo]: Failed to find WorkLog with ClientId {callLogClientId}");
                }
            }
            else
            {
                CreateNewCallLog(_dailyLogIdentifier);
            }
        }

        /// <summary>
        /// This method is shared for our resuming of the screen and for us to receive a selected item from a list view
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // A new navigation does nothing here, because Initialize has already done the loading.
            base.OnNavigatedTo(parameters);

            // Check if this is new navigation. If it is not, a copy was selected.
            if (!IsNewNavigation(parameters))
            {
                // Only the form fields are overwritten; CallLog keeps its identity, so saving
                // after a copy writes the copied values into the current call.
                if (parameters.TryGetValue("SelectedLogToCopy", out DailyLogCallLog logCopy))
                {
                    // We can use the same method we use when editing this item for part of a copy
                    SetViewModelProperties(logCopy);
                }

                // Replaces the description with text passed back in the "NewText" parameter, such
                // as from the edit-text modal opened by EditDescription.
                if (parameters.TryGetValue("NewText", out string newDesc))
                {
                    Description = newDesc;
                }
            }
        }

        /// <summary>
        /// Edits live only in the view model properties until saved, so they are copied into a
        /// separate call for storage, leaving CallLog as loaded; the key must match the one read in Initialize.
        /// </summary>
        protected override void OnAppSuspending()
        {
            // The restore key "CreateEditCallLogData" must match the one Initialize reads.
            base.OnAppSuspending();

            // Unset form values fall back to CallLog's own; for example Hours 1 and Minutes 30
            // store 90, while 0 and 0 store CallLog.DurationMinutes.
            StateRestoreService.SaveData("CreateEditCallLogData", new DailyLogCallLog
            {
                Description = Description,
                Caller = Caller,
                CallTime = Time ?? CallLog.CallTime,
                DurationMinutes = (Hours != 0 || Minutes != 0) ? (Hours * 60) + Minutes : CallLog.DurationMinutes
            });
        }

        protected override async Task EditDescription()
        {
            // Pushes a text-editing modal seeded with the current description.
            await TeamNavigationService.PushEditTextModal(Description, Strings.DailyLogLocalization.Description);
        }

        protected override async Task UpdateAttachmentsAsync()
        {
            // With no call loaded there are no ids to query by, so the lookup is skipped.
            if (CallLog == null)
            {
                return;
            }

            var attachments = await DailyLogService.GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogCallLog, CallLog.Id, CallLog.ClientId, _cts.Token).ConfigureAwait(false);
            UpdateAttachmentsUI(attachments);
        }

        private void CreateNewCallLog(ProjectItemIdentifier dailyLogIdentifier)
        {
            // Links the new call to the parent daily log through the item id, client id and
            // enterprise id taken from the navigation parameters.
            CallLog = new DailyLogCallLog
            {
                DailyLogId = dailyLogIdentifier.ItemId,
                DailyLogClientId = dailyLogIdentifier.ItemClientId,
                EnterpriseId = dailyLogIdentifier.EnterpriseId
            };

            TimePickerVisible = false;

            CallLog.AddTelemetryEvent("ItemDetail", "CreatingCall");
            // IsCreating makes SaveCallLog record a "CreatedCall" rather than an "EditedCall"
            // telemetry event.
            IsCreating = true;
        }

        /// <summary>
        /// Overwrites the form from a stored, restored or copied call without touching CallLog
        /// itself.
        /// </summary>
        private void SetViewModelProperties(DailyLogCallLog sourceCall)
        {
            Description = sourceCall.Description;
            Time = sourceCall.CallTime;
            Caller = sourceCall.Caller;
            DurationInMinutes = sourceCall.DurationMinutes;

            // A duration of 135 splits into Hours 2 and Minutes 15; a missing duration leaves
            // Hours, Minutes and the picker as they were.
            if (DurationInMinutes.HasValue)
            {
                Hours = DurationInMinutes.Value / 60;
                Minutes = DurationInMinutes.Value % 60;
                TimePickerVisible = true;
            }
        }

        /// <summary>
        /// Called only by SaveCallLog, after validation.
        /// </summary>
        private void UpdateCallLogWithViewModelProperties()
        {
            CallLog.Description = Description;
            CallLog.Caller = Caller;

            // A null Time or a zero Hours and Minutes leaves the matching CallLog field unchanged,
            // the same rule GoBack uses when checking for changes.
            if (Time != null)
            {
                CallLog.CallTime = Time.Value;
            }

            if (Hours != 0 || Minutes != 0)
            {
                CallLog.DurationMinutes = (Hours * 60) + Minutes;
            }
        }

        private async void GoBack()
        {
            // Duration counts as changed only when the steppers are non-zero; a loaded 90 with
            // Hours 1 and Minutes 45 gives 105, which differs and so prompts.
            if (Caller != CallLog.Caller 
                || ((Hours != 0 || Minutes != 0) && (Hours * 60) + Minutes != CallLog.DurationMinutes) 
                || Description != CallLog.Description 
                || (Time != null && Time != CallLog.CallTime) || _attachmentsChanged)
            {
                var action = await PageDialogService.DisplayActionSheetAsync(FieldStrings.Unsaved_Changes, FieldStrings.Cancel, FieldStrings.Dont_Save, FieldStrings.Save);

                // A failed validation inside SaveCallLog returns without navigating, leaving the
                // user on the screen with the error flags set.
                if (action == FieldStrings.Save)
                {
                    await SaveCallLog();
                }
                else if (action == FieldStrings.Dont_Save)
                {
                    // Choosing Cancel or dismissing the sheet matches neither branch, so the user
                    // stays on the screen.
                    await TeamNavigationService.Pop();
                }
            }
            else
            {
                await TeamNavigationService.Pop();
            }
        }

        private async Task SaveCallLog()
        {
            // Only null counts as missing, so an empty caller passes; both flags are set before
            // the check so that both errors can show at once.
            IsNameErrorVisible = Caller == null;
            IsTimeErrorVisible = Time == null;

            if (IsNameErrorVisible || IsTimeErrorVisible)
            {
                return;
            }

            UpdateCallLogWithViewModelProperties();

            await DailyLogCallsService.SendChild(CallLog);

            // CallLog is read here after sending, so this relies on the same CallLog object being
            // in place once SendChild returns.
            if (IsCreating)
                CallLog.AddTelemetryEvent("ItemDetail", "CreatedCall");
            else
                CallLog.AddTelemetryEvent("ItemDetail", "EditedCall");

            // Pending attachments are sent here, keyed by the call's client id, only while the
            // call has an Id of zero.
            if (CallLog.Id == 0 && Attachments.Any())
            {
                await AttachmentService.SendAttachmentAsync(Attachments.ToList(), CallLog.ClientId);
            }

            if (_shouldNavigateToList)
            {
                await TeamNavigationService.PushCallListPage(_dailyLogIdentifier, true, true);
            }
            else
            {
                // "CallLogsChanged" tells the previous page that its list of calls needs
                // refreshing.
                await TeamNavigationService.Pop(new NavigationParameters { { "CallLogsChanged", true } });
            }
        }

        private async Task DeleteCallLog()
        {
            // When all four fields are empty, the screen just closes without a dialog or a delete;
            // Hours and Minutes are not part of this check.
            if (Caller == null && !DurationInMinutes.HasValue && Description == null && !Time.HasValue)
            {
                await TeamNavigationService.Pop();
                return;
            }

            CallLog.AddTelemetryEvent("ItemDetail", "DeletingCall");

            // The confirmation text has the call's description inserted into it.
            var action =
                await PageDialogService.DisplayActionSheetAsync(string.Format(Strings.DailyLogLocalization.DeleteCallLogDialogText, Description),
                    FieldStrings.Cancel, FieldStrings.Delete);

            // Any choice other than Delete leaves the call untouched and the screen open.
            if (action == FieldStrings.Delete)
            {
                await DailyLogCallsService.DeleteChild(CallLog);
                CallLog.AddTelemetryEvent("ItemDetail", "DeletedCall");
                await TeamNavigationService.Pop(new NavigationParameters { { "CallLogsChanged", true } });
            }
        }

        /// <summary>
        /// Each tap adds 15 minutes and rolls into hours: 45 becomes 60, then Hours goes up by one
        /// and Minutes resets to 0; a loaded 55 jumps to 70 and likewise resets to 0.
        /// </summary>
        private void IncrementMinutes()
        {
            Minutes += 15;
            if (Minutes > 59)
            {
                Hours += 1;
                Minutes = 0;
            }
        }

        /// <summary>
        /// Each tap removes 15 minutes and never goes below 0:00; 1:00 becomes 0:45, while 0:00
        /// stays unchanged.
        /// </summary>
        private void DecrementMinutes()
        {
            if (Minutes == 0)
            {
                if (Hours > 0)
                {
                    Hours -= 1;
                    Minutes = 45;
                }
            }
            else
            {
                // A loaded Minutes value that is not a multiple of 15 can go negative: 1:10 gives
                // -5, which borrows an hour and becomes 0:45, while 0:10 goes to 0:00.
                Minutes -= 15;
                if (Minutes < 0)
                {
                    if (Hours > 0)
                    {
                        Hours -= 1;
                        Minutes = 45;
                    }
                    else
                    {
                        Minutes = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Only shows the picker; the duration is left as it is.
        /// </summary>
        private void OpenTimePicker()
        {
            TimePickerVisible = true;
        }
    }
}
