/*
 * Drives the screen for creating or editing one equipment entry of a daily log. Initialize picks
 * one of three starting points: state saved at app suspension, an existing log loaded by client
 * id, or a new log that also fetches previous days' logs for copying. OnNavigatedTo takes the
 * results of the selection and text-edit modals back into the bound properties. SaveEquipmentLog
 * copies those properties into EquipmentLog, sends it and its new attachments, then leaves the
 * page. OnAppSuspending writes under the same two keys that Initialize reads back, and the service
 * calls share the _cts token.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.DTOs;
using Field.Models;
using Field.Strings;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public partial class CreateEditEquipmentLogViewModel : BaseCreateEditDailyLogChildViewModel
    {
        #region Properties

        /// <summary>
        /// Debounce window for TotalHours. Each new value set within this many milliseconds cancels
        /// the pending one, so only the last value is stored.
        /// </summary>
        private const int TotalHoursUpdateDebounceMilliseconds = 500;

        /// <summary>
        /// Unity fills this by property injection. The service loads, sends and deletes the log and
        /// looks up its equipment and the previous days' logs.
        /// </summary>
        [Dependency]
        public IDailyLogEquipmentService DailyLogEquipmentService
        {
            get => _dailyLogEquipmentService;
            set
            {
                if (Equals(_dailyLogEquipmentService, value)) { return; }
                _dailyLogEquipmentService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Used only by SaveEquipmentLog, to resolve equipment whose Id is still 0 through its
        /// client id.
        /// </summary>
        [Dependency]
        public IEquipmentService EquipmentService
        {
            get => _equipmentService;
            set
            {
                if (Equals(_equipmentService, value)) { return; }
                _equipmentService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The model being edited. Bound values are copied into it only by
        /// UpdateEquipmentLogWithViewModelProperties, so it lags behind the form until a save or a
        /// suspend.
        /// </summary>
        public DailyLogEquipment EquipmentLog
        {
            get => _equipmentLog;
            set
            {
                if (Equals(_equipmentLog, value)) { return; }
                _equipmentLog = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Null means no equipment is chosen. That blocks saving and makes IsMatchingWorkLog false.
        /// </summary>
        public Equipment Equipment
        {
            get => _equipment;
            set
            {
                if (Equals(_equipment, value)) { return; }
                _equipment = value;
                RaisePropertyChanged();
            }
        }

        public int Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity == value) { return; }
                _quantity = value;
                RaisePropertyChanged();
            }
        }

        public double Hours
        {
            get => _hours;
            set
            {
                if (_hours == value) { return; }
                _hours = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Backing field for TotalHours. It is written only by the delayed continuation, never
        /// directly by the setter.
        /// </summary>
        private double _totalHours;
        /// <summary>
        /// Update TotalHours with a 500ms debounce
        /// </summary>
        public double TotalHours
        {
            get { return _totalHours; }
            // The setter notifies at once while _totalHours still holds the old value, then stores
            // the new one after 500 ms and notifies again. Example: set 2, then 3 within 200 ms;
            // the first delay is cancelled, so only 3 is stored, 500 ms after the second set.
            // FromCurrentSynchronizationContext throws if the calling thread has no
            // synchronization context, so the setter must run on the UI thread.
            set
            {
                if (_totalHours == value) { return; }

                // Cancel last used TotalHoursUpdateDebounceInterval
                Interlocked.Exchange(ref _totalHoursDebounceCts, new CancellationTokenSource()).Cancel();

                // Wrap it in a Task.Delay with TotalHoursUpdateDebounceInterval,
                // make sure to pass the CancellationTokenSource's token to it.
                Task.Delay(TotalHoursUpdateDebounceMilliseconds, _totalHoursDebounceCts.Token)
                     // If the Task wasn't cancelled, assign the value and notify your UI about the updated value
                    .ContinueWith(_ => { _totalHours = value; RaisePropertyChanged(); },
                         // Notice that we're getting the TaskScheduler from the UI thread (this should be run by Xamarin.Forms).
                         // If TotalHoursUpdateDebounceInterval is cancelled, don't do anything
                         CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion,
                            TaskScheduler.FromCurrentSynchronizationContext());

                //Notify TotalHours property is updated.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Edited through the text modal; the new value comes back in NavParams.NewText.
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) { return; }
                _description = value;
                RaisePropertyChanged();
            }
        }

        public string EquipmentName
        {
            get => _equipmentName;
            set
            {
                if (string.Equals(_equipmentName, value, StringComparison.Ordinal)) { return; }
                _equipmentName = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set to true only by SaveEquipmentLog when no equipment is chosen; nothing in this class
        /// sets it back.
        /// </summary>
        private bool _isNameErrorVisible = false;
        public bool IsNameErrorVisible
        {
            get => _isNameErrorVisible;
            set
            {
                if (_isNameErrorVisible == value) { return; }
                _isNameErrorVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only after CreateNewEquipmentLog finds previous logs. It is set to false when an
        /// existing log is opened.
        /// </summary>
        public bool CanCopyPrevious
        {
            get => _canCopyPrevious;
            set
            {
                if (_canCopyPrevious == value) { return; }
                _canCopyPrevious = value;
                RaisePropertyChanged();
            }
        }

        private bool _canCopyPrevious = false;

        private CancellationTokenSource _cts = new CancellationTokenSource();
        private CancellationTokenSource _totalHoursDebounceCts = new CancellationTokenSource();
        private IDailyLogEquipmentService _dailyLogEquipmentService;
        private IEquipmentService _equipmentService;
        private DailyLogEquipment _equipmentLog;
        private Equipment _equipment;
        private int _quantity;
        private double _hours;
        private string _description;
        private string _equipmentName;

        /// <summary>
        /// Replaced by the service result in CreateNewEquipmentLog. That result may be null, hence
        /// the null checks where it is read.
        /// </summary>
        private List<DailyLogEquipment> _previousEquipmentLogs = new List<DailyLogEquipment>();

        /// <summary>
        /// Each command is created on first access and then cached in its field.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new Command(GoBackCommand));
        public ICommand CompleteCommand => _completeCommand ?? (_completeCommand = new Command(async () => await SaveEquipmentLog()));
        public ICommand OpenEquipmentSelectionCommand => _openEquipmentSelectionCommand ?? (_openEquipmentSelectionCommand = new Command(async () => await OpenEquipmentSelection()));
        public ICommand DeleteEquipmentLogCommand => _deleteEquipmentLogCommand ?? (_deleteEquipmentLogCommand = new Command(async () => await DeleteEquipmentLog()));
        public ICommand RollOverPreviousCommand => _rollOverPreviousCommand ?? (_rollOverPreviousCommand = new Command(async () => await RollOverPreviousEquipmentLog()));
        /// <summary>
        /// EquipmentLog.Id and ClientId are read when the command runs, so EquipmentLog must
        /// already be set by Initialize.
        /// </summary>
        public ICommand AddAttachmentComand => _addAttachmentCommand ?? (_addAttachmentCommand = new Command(async () => await AddAttachment(AttachmentEntityType.DailyLogEquipment, EquipmentLog.Id, EquipmentLog.ClientId)));

        private ICommand _backCommand;
        private ICommand _completeCommand;
        private ICommand _openEquipmentSelectionCommand;
        private ICommand _deleteEquipmentLogCommand;
        public ICommand _rollOverPreviousCommand;
        private ICommand _addAttachmentCommand;
        #endregion Properties

        public CreateEditEquipmentLogViewModel(INavigationService navigationService,
                                            IDailyLogNavigationService teamNavigationService,
                                            IEventAggregator eventAggregator,
                                            INavigationMenuViewModel navigationMenuViewModel,
                                            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Subscribes to its own change notifications so a handler can react to any bound
            // property changing.
            PropertyChanged += CreateEditEquipmentLogViewModel_PropertyChanged;
        }


        #region Initialization

        /// <summary>
        /// True when the caller passed "IsFirstCreate". After a save it sends the user to the
        /// equipment list page instead of popping back.
        /// </summary>
        private bool _shouldNavigateToList = false;
        /// <summary>
        /// Runs as async void, so callers cannot await it. When state is restored, the saved values
        /// fill the form, and the log reloaded from the service does not overwrite them. Bound
        /// properties are set through the main-thread dispatcher, so they may appear after this
        /// method returns.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            Guid equipmentLogClientId = default;

            base.Initialize(parameters);

            bool restoredState = false;
            if (parameters.ShouldRestoreState())
            {
                if (parameters.TryGetValue<string>("EquipmentLogClientId", out string equipmentLogClientIdAsString))
                {
                    // Restored parameters carry the id as a string. A failed parse leaves
                    // Guid.Empty, which leads to a new log.
                    Guid.TryParse(equipmentLogClientIdAsString, out equipmentLogClientId);
                }

                DailyLogEquipment equipmentLogRestore = StateRestoreService.GetSavedStateData<DailyLogEquipment>("CreateEditEquipmentLogData");
                Equipment equipmentRestore = StateRestoreService.GetSavedStateData<Equipment>("CreateEditEquipmentLogEquipment");
                if (equipmentLogRestore != null)
                {
                    SetViewModelProperties(equipmentLogRestore, equipmentRestore);
                    restoredState = true;
                }
            }
            else
            {
                // On fresh navigation the id arrives as a Guid. If the key is missing it stays
                // Guid.Empty.
                parameters.TryGetValue("EquipmentLogClientId", out equipmentLogClientId);
            }

            _shouldNavigateToList = parameters.ContainsKey("IsFirstCreate");

            if (equipmentLogClientId != Guid.Empty)
            {
                EquipmentLog = await DailyLogEquipmentService.GetChild(equipmentLogClientId, _cts.Token);

                Equipment equipment = null;
                // Equipment is looked up by server Id when that is nonzero, otherwise by its
                // client id, for equipment not yet given an Id.
                if (EquipmentLog != null && EquipmentLog.EquipmentId != 0)
                {
                    equipment = await DailyLogEquipmentService.GetEquipmentForEquipmentLog(EquipmentLog.EquipmentId, _cts.Token);
                }
                else if (EquipmentLog != null)
                {
                    equipment = await DailyLogEquipmentService.GetEquipmentForEquipmentLog(EquipmentLog.EquipmentClientId, _cts.Token);
                }

                // Attachments load whether or not state was restored, because they are not part of
                // the saved state.
                await UpdateAttachmentsAsync();

                if (EquipmentLog != null && !restoredState)
                {
                    CanCopyPrevious = false;
                    SetViewModelProperties(EquipmentLog, equipment);
                    EquipmentLog.AddTelemetryEvent("ItemDetail", "EditingEquipment");
                }
                else if (!restoredState)
                {
                    await CreateNewEquipmentLog(_dailyLogIdentifier);
                    Logger.Log($"[{nameof(CreateEditEquipmentLogViewModel)}.OnNavigatingTo]: Failed to find EquipmentLog with ClientId {equipmentLogClientId}");
                }
            }
            else
            {
                await CreateNewEquipmentLog(_dailyLogIdentifier);
            }
        }

        /// <summary>
        /// Handles values returned by modals pushed from this page. Fresh navigations are ignored
        /// because their parameters come from the caller.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // If we just navigated to this page, do not process nav params as they are old data. Exit method here.
            if (IsNewNavigation(parameters)) { return; }

            // Coming back from list selection or edit text - set the name and description from that page
            if (parameters.TryGetValue(CreateEditNavParams.SelectedEquipment, out Equipment selectedEquipment))
            {
                Equipment = selectedEquipment;
                // A null selection clears the name as well as the equipment.
                EquipmentName = selectedEquipment?.Description;
            }

            // Coming back from list selection of a previous equipment log
            if (parameters.TryGetValue("SelectedLogToCopy", out DailyLogEquipment equipment))
            {
                // Copies hours, quantity and description from the chosen log but keeps the
                // currently selected equipment.
                SetViewModelProperties(equipment, Equipment);
            }

            if (parameters.TryGetValue(NavParams.NewText, out string newDescription))
            {
                // Marshalled to the main thread because Description is bound to the UI.
                Device.BeginInvokeOnMainThread(() => Description = newDescription);
            }
        }

        /// <summary>
        /// Bound values are written into EquipmentLog first so the snapshot holds the user's edits.
        /// If Equipment is null that copy is skipped and the snapshot has the model's older values.
        /// </summary>
        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();

            UpdateEquipmentLogWithViewModelProperties();

            StateRestoreService.SaveData("CreateEditEquipmentLogData", EquipmentLog);
            StateRestoreService.SaveData("CreateEditEquipmentLogEquipment", Equipment);
        }

        /// <summary>
        /// Does nothing until EquipmentLog exists. ConfigureAwait(false) lets UpdateAttachmentsUI
        /// continue on a thread-pool thread rather than the UI thread.
        /// </summary>
        protected override async Task UpdateAttachmentsAsync()
        {
            if (EquipmentLog == null) { return; }

            List<Attachment> attachments = new List<Attachment>();

            attachments = await DailyLogService.GetAttachmentsForDailyLogChildItem(
                                    AttachmentEntityType.DailyLogEquipment,
                                    EquipmentLog.Id,
                                    EquipmentLog.ClientId,
                                    _cts.Token).ConfigureAwait(false);

            UpdateAttachmentsUI(attachments);
        }

        #endregion Initialization


        #region INavigation actions

        /// <summary>
        /// The current Equipment is passed as the preselected item. The choice returns through
        /// OnNavigatedTo under SelectedEquipment.
        /// </summary>
        async Task OpenEquipmentSelection()
        {
            await TeamNavigationService.PushSelectionListModal(_dailyLogIdentifier.ProjectIdentifier,
                                                                SelectionListType.Equipment,
                                                                new List<object>() { Equipment });
        }

        protected override async Task EditDescription()
        {
            // The edited text comes back to OnNavigatedTo as NavParams.NewText.
            await TeamNavigationService.PushEditTextModal(Description, DailyLogLocalization.Description);
        }

        async Task DeleteEquipmentLog()
        {
            string deleteQuestion = string.Format(DailyLogLocalization.DeleteEquipmentLogDialogText, Description);

            var dismissResult = await AreYouSureYouWantTo(FieldLocalization.Delete,
                                                              FieldLocalization.Cancel,
                                                              deleteQuestion,
                                                              FieldLocalization.Delete,
                                                              true);
            // Only on confirmation: delete, record telemetry, then pop, passing
            // EquipmentLogChanged = true back to the previous page.
            if (dismissResult)
            {
                await DailyLogEquipmentService.DeleteChild(EquipmentLog, _cts.Token);
                EquipmentLog.AddTelemetryEvent("ItemDetail", "DeletedEquipment");
                await TeamNavigationService.Pop(new NavigationParameters { { "EquipmentLogChanged", true } }, true);
            }
        }

        /// <summary>
        /// Async void because Command takes an Action. It asks for confirmation whether or not
        /// anything changed.
        /// </summary>
        async void GoBackCommand()
        {
            var dismissResult = await AreYouSureYouWantTo(FieldLocalization.OK,
                                                                        FieldLocalization.Cancel,
                                                                        FieldLocalization.Unsaved_Changes,
                                                                        FieldLocalization.DiscardChanges,
                                                                        true);
            if (dismissResult)
                await TeamNavigationService.Pop();
        }

        #endregion INavigation actions

        /// <summary>
        /// Order matters: validate, resolve the equipment, copy the bound values into the model,
        /// send it, send attachments, then navigate.
        /// </summary>
        private async Task SaveEquipmentLog()
        {
            if (Equipment == null)
            {
                IsNameErrorVisible = true;
                return;
            }

            //Since EquipmentLogs are not api synced we will never have a case of the EquipmentId not existing as it would with a contact relationship
            //However, if the equipment has no id, we must look it up via client id as the record may actually exist in the database.
            if (Equipment != null && Equipment.Id == 0)
            {
                // If no stored record matches, the locally selected equipment is kept and saved as
                // it is.
                var selectedEquipment = await EquipmentService.GetEquipmentByClientId(Equipment.ClientId);
                if (selectedEquipment != null)
                {
                    Equipment = selectedEquipment;
                }
            }

            UpdateEquipmentLogWithViewModelProperties();
            // Passes default, so this send cannot be cancelled through _cts.
            await DailyLogEquipmentService.SendChild(EquipmentLog, default);

            //Add usage analytics telemetry
            if (IsCreating)
                EquipmentLog.AddTelemetryEvent("ItemDetail", "CreatedEquipment");
            else
                EquipmentLog.AddTelemetryEvent("ItemDetail", "EditedEquipment");

            //If creating a new log and there are attachments, sent the attachments after the log is saved and send the identifier since the log will not have a clientId yet
            if (EquipmentLog.Id == 0 && Attachments.Any())
            {
                await AttachmentService.SendAttachmentAsync(Attachments.ToList(), EquipmentLog.ClientId);
            }

            // The first-create flow goes on to the list page. Otherwise the page pops and reports
            // EquipmentLogChanged = true.
            if (_shouldNavigateToList)
            {
                await TeamNavigationService.PushEquipmentListPage(_dailyLogIdentifier, true, true);
            }
            else
            {
                await TeamNavigationService.Pop(new NavigationParameters { { "EquipmentLogChanged", true } }, true);
            }
        }

        /// <summary>
        /// Does nothing unless both the log and the equipment exist. Id 0 marks a new log, which
        /// gets matching created and updated stamps. Existing logs get only their updated stamps
        /// refreshed, using local time.
        /// </summary>
        private void UpdateEquipmentLogWithViewModelProperties()
        {
            if (EquipmentLog == null || Equipment == null)
                return;
            EquipmentLog.SetEquipmentId(Equipment);
            EquipmentLog.Description = Description;
            EquipmentLog.Hours = Hours;
            EquipmentLog.Quantity = Quantity;
            EquipmentLog.EquipmentName = Equipment.Description;

            bool creating = EquipmentLog.Id == 0;
            if (creating)
            {
                EquipmentLog.CreatedById = EquipmentLog.UpdatedById = AppSettingService.CurrentUserGlobalUserId;
                EquipmentLog.CreatedDateTime = EquipmentLog.UpdatedDateTime = DateTime.Now;
            }
            else
            {
                EquipmentLog.UpdatedDateTime = DateTime.Now;
                EquipmentLog.UpdatedById = AppSettingService.CurrentUserGlobalUserId;
            }
        }

        /// <summary>
        /// The assignments run later on the main thread, so code that reads these properties right
        /// after the call may still see the old values. Null Hours or Quantity become 0.
        /// </summary>
        private void SetViewModelProperties(DailyLogEquipment sourceEquipmentLog, Equipment equipment)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Hours = sourceEquipmentLog.Hours ?? 0;
                Quantity = sourceEquipmentLog.Quantity ?? 0;
                Description = sourceEquipmentLog.Description;
                Equipment = equipment;
                EquipmentName = equipment?.Description;
            });
        }

        /// <summary>
        /// Builds an unsaved log linked to the daily log by id and client id. Its Id stays 0, so
        /// saving treats it as a create.
        /// </summary>
        private async Task CreateNewEquipmentLog(ProjectItemIdentifier dailyLogIdentifier)
        {
            EquipmentLog = new DailyLogEquipment
                                {
                                    DailyLogId = dailyLogIdentifier.ItemId,
                                    DailyLogClientId = dailyLogIdentifier.ItemClientId,
                                    EnterpriseId = dailyLogIdentifier.EnterpriseId
                                };

            _previousEquipmentLogs = await DailyLogEquipmentService.GetPreviousDaysEquipmentLogs(_dailyLogIdentifier, _cts.Token);
            // The null-conditional with == true turns a null result into false.
            CanCopyPrevious = _previousEquipmentLogs?.Any() == true;
            EquipmentLog.AddTelemetryEvent("ItemDetail", "CreatingEquipment");
            IsCreating = true;
        }

        /// <summary>
        /// Among previous logs for the same equipment, the highest Id is copied. Example: logs with
        /// Ids 5 and 9 both have EquipmentId 3 and the selected equipment has Id 3, so log 9's
        /// values are copied. With no equipment chosen nothing matches and the form is unchanged.
        /// </summary>
        async Task RollOverPreviousEquipmentLog()
        {
            if (_previousEquipmentLogs != null)
            {
                DailyLogEquipment previousEquipmentLog = _previousEquipmentLogs.Where(IsMatchingWorkLog).OrderByDescending(w => w.Id).FirstOrDefault();
                if (previousEquipmentLog != null)
                    SetViewModelProperties(previousEquipmentLog, Equipment);
            }
        }
        /// <summary>
        /// Matches on EquipmentId against the selected equipment's server Id, so null on either
        /// side never matches.
        /// </summary>
        private bool IsMatchingWorkLog(DailyLogEquipment previous)
        {
            return Equipment != null &&
                         previous != null &&
                         previous.EquipmentId == Equipment.Id;
        }
    }
}
