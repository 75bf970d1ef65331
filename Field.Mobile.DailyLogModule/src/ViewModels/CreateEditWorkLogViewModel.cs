/*
 * Backs a page that creates or edits one daily log work entry, made up of hours, quantity,
 * description and an organization or contact. Initialize reads the "WorkLogClientId" parameter to
 * choose edit or create mode. It can first restore fields saved by OnAppSuspending, then loads the
 * entry, its attachments or the previous days' entries through the work service. The editable
 * fields live in view-model properties and reach WorkLog only through
 * UpdateWorkLogWithViewModelProperties, which runs before saving and before state is stored on
 * suspend. Modals pushed from here return their results through OnNavigatedTo parameters.
 */
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.Views;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Strings;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class CreateEditWorkLogViewModel : BaseCreateEditDailyLogChildViewModel
    {
        /// <summary>
        /// Token passed to the service loads in this class (GetChild, attachments, previous logs);
        /// saves and deletes pass default tokens instead.
        /// </summary>
        CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Delay before a new TotalHours value is stored and announced; a newer value arriving
        /// within this window replaces the pending one.
        /// </summary>
        const int TotalHoursUpdateDebounceMilliseconds = 500;

        /// <summary>
        /// Holds the token of the pending TotalHours write; it is swapped atomically on each change
        /// so that only the latest delayed write survives.
        /// </summary>
        CancellationTokenSource _totalHoursDebounceCts = new CancellationTokenSource();

        double _totalHours;

        /// <summary>
        /// Filled only in create mode by CreateNewWorkLog and searched from its end by
        /// RollOverPreviousWorkLog.
        /// </summary>
        List<DailyLogWork> _previousWorkLogs = new List<DailyLogWork>();
        /// <summary>
        /// Set when Initialize receives an "IsFirstCreate" key, and makes SaveWorkLog push the work
        /// list instead of popping back.
        /// </summary>
        bool _shouldNavigateToList = false;

        IDailyLogWorkService _dailyLogWorkService;
        DailyLogWork _workLog;
        int _quantity;
        double _hours;
        string _description;
        /// <summary>
        /// Holds an Organization, a Contact or null; SaveWorkLog refuses to save while it is null.
        /// </summary>
        ModelBase _organizationOrContact;
        bool _isNameErrorVisible = false;
        bool _canCopyPrevious = false;

        #region Properties

        /// <summary>
        /// Filled by Unity property injection after the constructor runs, so it can't be used from
        /// the constructor.
        /// </summary>
        [Dependency]
        public IDailyLogWorkService DailyLogWorkService
        {
            get => _dailyLogWorkService;
            set
            {
                if (Equals(_dailyLogWorkService, value))
                    return;

                _dailyLogWorkService = value;
                RaisePropertyChanged(nameof(DailyLogWorkService));
            }
        }

        public DailyLogWork WorkLog
        {
            get => _workLog;
            set
            {
                if (Equals(_workLog, value))
                    return;

                _workLog = value;
                RaisePropertyChanged(nameof(WorkLog));
            }
        }

        public int Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity == value)
                    return;

                _quantity = value;
                RaisePropertyChanged(nameof(Quantity));
            }
        }

        public double Hours
        {
            get => _hours;
            set
            {
                if (_hours == value)
                    return;

                _hours = value;
                RaisePropertyChanged(nameof(Hours));
            }
        }

        /// <summary>
        /// Set by the PropertyChanged handler to Quantity * Hours; for example, 3 workers at 8
        /// hours each gives 24.
        /// </summary>
        public double TotalHours {
            get => _totalHours;
            set
            {
                if (_totalHours == value)
                    return;

                // Cancelled previous debounce update if any
                var cts = Interlocked.Exchange(ref _totalHoursDebounceCts, new CancellationTokenSource());
                // Cancelling the old token ends its Task.Delay as cancelled, so the
                // OnlyOnRanToCompletion continuation for the older value never runs. If Quantity
                // goes 2 to 3 and Hours changes within 500 ms, only the last product is stored.
                cts.Cancel();

                // Only update after debounce delay
                Task.Delay(TotalHoursUpdateDebounceMilliseconds, _totalHoursDebounceCts.Token).ContinueWith(x =>
                {
                    // Runs on the synchronization context captured when the setter ran, so the
                    // setter needs a current context, or FromCurrentSynchronizationContext throws.
                    _totalHours = value;
                    RaisePropertyChanged(nameof(TotalHours));
                }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());

                // Raised at once while _totalHours still holds the old value; the stored value
                // changes only when the delayed continuation runs and raises again.
                RaisePropertyChanged(nameof(TotalHours));
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                // Ordinal comparison, so any change of characters, including case, raises a
                // notification.
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;

                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public ModelBase OrganizationOrContact
        {
            get => _organizationOrContact;
            set
            {
                if (Equals(_organizationOrContact, value))
                    return;

                _organizationOrContact = value;
                RaisePropertyChanged(nameof(OrganizationOrContact));
            }
        }

        public bool IsNameErrorVisible
        {
            get => _isNameErrorVisible;
            set
            {
                if (_isNameErrorVisible == value)
                    return;

                _isNameErrorVisible = value;
                RaisePropertyChanged(nameof(IsNameErrorVisible));
            }
        }

        public bool CanCopyPrevious
        {
            get => _canCopyPrevious;
            set
            {
                if (_canCopyPrevious == value)
                    return;

                _canCopyPrevious = value;
                RaisePropertyChanged(nameof(CanCopyPrevious));
            }
        }
        #endregion

        #region Commands

        ICommand _backCommand;
        public ICommand BackCommand
        {
            get
            {
                // Each command is created on first access and cached, so bindings always get the
                // same instance.
                return _backCommand ?? (_backCommand = new Command(GoBack));
            }
        }

        ICommand _openCompanyOrIndividualSelectionCommand;
        public ICommand OpenCompanyOrIndividualSelectionCommand
        {
            get
            {
                return _openCompanyOrIndividualSelectionCommand ?? (_openCompanyOrIndividualSelectionCommand = new Command(async () => await OpenOrgOrContactSelection()));
            }
        }

        ICommand _completeCommand;
        public ICommand CompleteCommand
        {
            get
            {
                return _completeCommand ?? (_completeCommand = new Command(async () => await SaveWorkLog()));
            }
        }

        ICommand _deleteWorkLogCommand;
        public ICommand DeleteWorkLogCommand
        {
            get
            {
                return _deleteWorkLogCommand ?? (_deleteWorkLogCommand = new Command(async () => await DeleteWorkLog()));
            }
        }

        ICommand _rollOverPreviousCommand;
        public ICommand RollOverPreviousCommand
        {
            get
            {
                return _rollOverPreviousCommand ?? (_rollOverPreviousCommand = new Command(async () => await RollOverPreviousWorkLog()));
            }
        }

        private ICommand _addAttachmentCommand;
        /// <summary>
        /// Reads WorkLog's Id and ClientId when the command runs, so WorkLog must already have been
        /// set by Initialize.
        /// </summary>
        public ICommand AddAttachmentComand =>
            _addAttachmentCommand ?? (_addAttachmentCommand = new Command(async () => await AddAttachment(AttachmentEntityType.DailyLogWork, WorkLog.Id, WorkLog.ClientId)));

        #endregion

        public CreateEditWorkLogViewModel(INavigationService navigationService,
                                          IDailyLogNavigationService teamNavigationService,
                                          IEventAggregator eventAggregator,
                                          INavigationMenuViewModel navigationMenuViewModel,
                                          ILogger logger) : base(navigationService,
                                                                 teamNavigationService,
                                                                 eventAggregator,
                                                                 navigationMenuViewModel,
                                                                 logger)
        {
            // The total follows the quantity and the hours each worker worked.
            PropertyChanged += CreateEditWorkLogViewModel_PropertyChanged;
        }

        /// <summary>
        /// Fires for every property change of this view model, including TotalHours' own
        /// notifications, but only Quantity and Hours trigger a recompute.
        /// </summary>
        void CreateEditWorkLogViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Quantity) || e.PropertyName == nameof(Hours))
                TotalHours = Quantity * Hours;
        }

        /// <summary>
        /// Being async void, the caller can't await it, and the page may appear before the loads
        /// below finish.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // This page is used for edit and create so restore state matters
            bool dataRestored = false;
            Guid clientId = Guid.Empty;
            // On restore the client id comes back as a string; if it fails to parse, clientId
            // stays empty and the page falls into create mode.
            if (parameters.ShouldRestoreState())
            {
                string modelClientId = null;
                if (parameters.TryGetValue("WorkLogClientId", out modelClientId))
                {
                    Guid.TryParse(modelClientId, out clientId);
                }

                // These keys match those written in OnAppSuspending; the entry's fields are
                // restored only when the work log data itself was saved.
                DailyLogWork workLogData = StateRestoreService.GetSavedStateData<DailyLogWork>("CreateEditWorkLogData");
                Organization org = StateRestoreService.GetSavedStateData<Organization>("CreateEditWorkLogOrganization");
                Contact contact = StateRestoreService.GetSavedStateData<Contact>("CreateEditWorkLogContact");

                if (workLogData != null)
                {
                    // The organization is preferred when both it and a contact were saved.
                    SetViewModelProperties(workLogData, org as ModelBase ?? contact as ModelBase);
                    dataRestored = true;
                }

                modelClientId = null;
                workLogData = null;
                org = null;
                contact = null;
            }
            else
            {
                // In order to allow push and pop of this VM without losing state it is wrapped in a navigation container
                // We don't need the navigation container (which has no id) we just want the LogItemClientId
                parameters.TryGetValue<Guid>("WorkLogClientId", out clientId);
            }

            // Only the key's presence matters; its value is never read.
            _shouldNavigateToList = parameters.ContainsKey("IsFirstCreate");

            // Edit
            if (clientId != Guid.Empty)
            {
                // In edit mode the entry and its organization or contact are fetched separately,
                // both by the same client id.
                WorkLog = await DailyLogWorkService.GetChild(clientId, _cts.Token);
                var orgOrContact = await DailyLogWorkService.GetOrganizationOrContactForWorkLog(clientId, _cts.Token);

                await UpdateAttachmentsAsync();

                // Restored data takes precedence: when dataRestored is true the loaded WorkLog is
                // kept, but its stored fields don't overwrite the restored ones.
                if (WorkLog != null && !dataRestored)
                {
                    CanCopyPrevious = false;
                    SetViewModelProperties(WorkLog, orgOrContact);
                    WorkLog.AddTelemetryEvent("ItemDetail", "EditingWork");

                    //Fire off projectLog pull
                    //Known issue: we may find that the DailyLog has been updated already and we could be unnecessarily refreshing the log.
                    //This is an acceptablt tradeoff for now
                    SyncManager.StartBackgroundPull<DailyLogWork,DailyLogWork>(WorkLog, false, true);
                }
                else if (!dataRestored)
                {
                    // If we are on this page we asumme that the data exists and was requested with a valid clientId
                    await CreateNewWorkLog(_dailyLogIdentifier);
                    // Logged after the fallback, so a missing entry still leaves a blank entry for
                    // the same daily log on the page.
                    Logger.Log("[CreateEditWorkLogViewModel.OnNavigatingTo]: Failed to find WorkLog with ClientId " + clientId);
                }
            }
            // Create 
            else
            {
                // No client id means a new entry for the daily log this page was opened for.
                await CreateNewWorkLog(_dailyLogIdentifier);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // The parameters below come back only when returning from a modal, so they are skipped
            // on a first arrival.
            if (IsNewNavigation(parameters))
                return;

            // Returned by the selection list pushed from OpenOrgOrContactSelection.
            if (parameters.TryGetValue("SelectedOrganizationOrContact", out ModelBase org))
            {
                OrganizationOrContact = org;
            }
            // A copied log supplies hours, quantity and description while the current organization
            // or contact is kept.
            if (parameters.TryGetValue("SelectedLogToCopy", out DailyLogWork dailyLogWork))
            {
                SetViewModelProperties(dailyLogWork, OrganizationOrContact);
            }
            // Returned by the edit-text modal pushed from EditDescription.
            if (parameters.TryGetValue("NewText", out string description)) {
                Description = description;
            }

        }

        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();
            // Edits must be copied into WorkLog first; otherwise the saved state would hold the
            // entry's older values instead of the unsaved edits.
            UpdateWorkLogWithViewModelProperties();
            StateRestoreService.SaveData<DailyLogWork>("CreateEditWorkLogData", WorkLog);
            // At most one of the two casts is non-null, matching how Initialize reads the two keys
            // back.
            StateRestoreService.SaveData<Organization>("CreateEditWorkLogOrganization", OrganizationOrContact as Organization);
            StateRestoreService.SaveData<Contact>("CreateEditWorkLogContact", OrganizationOrContact as Contact);
        }

        protected override async Task UpdateAttachmentsAsync()
        {
            // Can run before WorkLog is set, so nothing is loaded until an entry exists.
            if (WorkLog == null)
                return;

            var attachments = new List<Attachment>();
            attachments = await DailyLogService.GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogWork, WorkLog.Id, WorkLog.ClientId, _cts.Token).ConfigureAwait(false);
            UpdateAttachmentsUI(attachments);
        }

        async Task CreateNewWorkLog(ProjectItemIdentifier dailyLogIdentifier)
        {
            // The new entry is linked to its daily log by the identifier's item id, client id and
            // enterprise id.
            WorkLog = new DailyLogWork();

            WorkLog.DailyLogId = dailyLogIdentifier.ItemId;
            WorkLog.DailyLogClientId = dailyLogIdentifier.ItemClientId;
            WorkLog.EnterpriseId = dailyLogIdentifier.EnterpriseId;

            // Used for roll over last log
            _previousWorkLogs = await DailyLogWorkService.GetPreviousDaysWorkLogs(_dailyLogIdentifier, _cts.Token);
            // `?.Any() == true` turns a null list into false, so roll-over is offered only when at
            // least one previous entry exists.
            CanCopyPrevious = _previousWorkLogs?.Any() == true;
            WorkLog.AddTelemetryEvent("ItemDetail", "CreatingWork");
            // IsCreating makes GoBack ask before discarding and makes SaveWorkLog record
            // "CreatedWork" instead of "EditedWork".
            IsCreating = true;
        }

        void SetViewModelProperties(DailyLogWork sourceWorkLog, ModelBase orgOrContact)
        {
            // Null hours or quantity become 0; each assignment goes through the setters and so
            // schedules a TotalHours recompute.
            Hours = sourceWorkLog.Hours ?? 0;
            Quantity = sourceWorkLog.Quantity ?? 0;
            Description = sourceWorkLog.Description;
            OrganizationOrContact = orgOrContact;
        }

        void UpdateWorkLogWithViewModelProperties()
        {
            // The organization or contact is stored on the entry through this extension, alongside
            // the plain field copies below.
            WorkLog.SetOrganizationOrContactId(OrganizationOrContact);
            WorkLog.Description = Description;
            WorkLog.Hours = Hours;
            WorkLog.Quantity = Quantity;
        }

        async Task OpenOrgOrContactSelection()
        {
            // The current selection, if any, is passed as the preselected item of the list.
            List<ModelBase> currentItems = (OrganizationOrContact != null ? new List<ModelBase> { OrganizationOrContact } : new List<ModelBase>());

            var orgContactsList = currentItems;
            await TeamNavigationService.PushSelectionListModal(_dailyLogIdentifier.ProjectIdentifier,
                                                               SelectionListType.OrganizationOrContact,
                                                               orgContactsList,
                                                               null,
                                                               false,
                                                               null,
                                                               null,
                                                               null,
                                                               false);
        }

        protected override async Task EditDescription()
        {
            await TeamNavigationService.PushEditTextModal(Description, DailyLogLocalization.WorkLog_DescriptionTitle, null, false);
        }

        async Task RollOverPreviousWorkLog()
        {
            // Walked from the end, so the last matching entry in the list is used: if entries for
            // the same organization sit at positions 0 and 2, position 2 fills the page.
            IEnumerable<DailyLogWork> reverseLogs = _previousWorkLogs.AsEnumerable().Reverse();

            foreach (var previous in reverseLogs)
            {
                // Matching needs a chosen organization or contact; with none selected nothing
                // matches and the page is left unchanged.
                if (IsMatchingWorkLog(previous))
                {
                    // The matching entry's hours, quantity and description fill this page; the
                    // chosen organization or contact stays.
                    SetViewModelProperties(previous, OrganizationOrContact);

                    break;
                }
            }
        }

        bool IsMatchingWorkLog(DailyLogWork previous)
        {
            // Organizations match by Id and contacts by GlobalUserId; any other ModelBase type
            // never matches.
            if (OrganizationOrContact is Organization org && org.Id == previous.OrganizationId)
            {
                return true;
            }
            else if (OrganizationOrContact is Contact contact && contact.GlobalUserId == previous.GlobalUserId)
            {
                return true;
            }
            return false;
        }

        async Task SaveWorkLog()
        {
            // Saving stops here and the name error is shown; nothing is sent.
            if (OrganizationOrContact == null)
            {
                IsNameErrorVisible = true;
                return;
            }

            // Copies the page's fields into WorkLog, since the send below uses the entry object
            // itself.
            UpdateWorkLogWithViewModelProperties();
            await DailyLogWorkService.SendChild(WorkLog, default(CancellationToken));

            if(IsCreating)
                WorkLog.AddTelemetryEvent("ItemDetail", "CreatedWork");
            else
                WorkLog.AddTelemetryEvent("ItemDetail", "EditedWork");

            // Attachments are sent from here only when WorkLog.Id is still 0 after the send, keyed
            // by the entry's ClientId.
            if (WorkLog.Id == 0 && Attachments.Any())
            {
                await AttachmentService.SendAttachmentAsync(Attachments.ToList(), WorkLog.ClientId, default(CancellationToken));
            }

            // In a first-create flow the work list opens; otherwise the page pops with
            // "WorkLogsChanged" set for the page below.
            if (_shouldNavigateToList)
            {
                await TeamNavigationService.PushDailyLogWorkList(_dailyLogIdentifier,  true, true);
            }
            else
            {
                await TeamNavigationService.Pop(new NavigationParameters { { "WorkLogsChanged", true } }, true);
            }
        }

        async Task DeleteWorkLog()
        {
            // The entry's description is formatted into the confirmation text.
            var confirm = await PageDialogService.DisplayAlertAsync(FieldLocalization.Delete, string.Format(DailyLogLocalization.DeleteWorkLogDialogText, Description),
                FieldLocalization.Delete, FieldLocalization.Cancel);

            // Deletion and navigation happen only on an explicit confirm; cancelling leaves the
            // page as it is.
            if (confirm == true)
            {
                await DailyLogWorkService.DeleteChild(WorkLog, default(CancellationToken));
                await TeamNavigationService.Pop(new NavigationParameters { { "WorkLogsChanged", true } }, true);
            }
        }

        async void GoBack()
        {
            // Only a new entry asks before leaving; an edited entry pops without a prompt, and its
            // unsaved edits are dropped.
            if (IsCreating)
            {
				string alertTitle = FieldLocalization.DiscardChanges;
				string alertMessage = FieldLocalization.Unsaved_Changes;
				string confirmButtonText = FieldLocalization.Discard;
				string cancelButtonText = FieldLocalization.Cancel;
				var discardPrompt = await PageDialogService.DisplayAlertAsync(alertTitle, alertMessage, confirmButtonText, cancelButtonText);
                // The cancel button returns false, which keeps the page open.
                if (discardPrompt == false)
                {
                    // don't leave the page, they still want to edit
                    return;
                }
            }

            // Pops without parameters, so the previous page gets no "WorkLogsChanged" flag from
            // this path.
            await TeamNavigationService.Pop();
        }
    }
}
