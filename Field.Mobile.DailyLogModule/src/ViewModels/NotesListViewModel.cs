/*
 * Shows the notes of one daily log in three lists: notes, issues and concerns; safety
 * observations; and quality observations. Initialize reads the log's identifier from the
 * navigation parameters and fetches the log. Then, in that order, it loads the section-use model
 * and the notes, and starts a background pull of notes. UpdateNotesAsync is the only path that
 * fills the lists. It runs on first load, when the user returns with a "NotesChanged" parameter,
 * when a note post finishes, and when a notes sync for this same log succeeds. Each run replaces
 * all three collections on the main thread. When the user leaves the page, GoBack passes the
 * NotesChanged flag back to the previous page.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Models;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

#endregion

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// Keeps one bindable collection per note type, with a count and an empty flag derived from
    /// each. Each refresh replaces the collections with new instances; it does not edit them in
    /// place.
    /// </summary>
    public class NotesListViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
    {
        #region Fields

        /// <summary>
        /// Stays null until the fetch in Initialize completes; while it is null,
        /// UpdateSectionUseAsync and UpdateNotesAsync return without doing anything.
        /// </summary>
        private DailyLog _dailyLog;

        private ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> _notesEntries =
            new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();

        private ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> _safetyEntries =
            new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();

        private ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> _qualityEntries =
            new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>();

        /// <summary>
        /// Starts true so a loading state shows before the first refresh; UpdateNotesAsync sets it
        /// false, and nothing in this class sets it back to true.
        /// </summary>
        private bool _isLoading = true;

        private bool _isRefreshEnabled;

        /// <summary>
        /// Created on first read of Cts and shared by every load in this view model, so once it is
        /// cancelled every later load throws at its first token check.
        /// </summary>
        CancellationTokenSource _cts;

        /// <summary>
        /// Set when a returning navigation carries "NotesChanged", and read by GoBack to tell the
        /// previous page to refresh.
        /// </summary>
        private bool _notesChanged;

        private DelegateCommand _backCommand;

        private DelegateCommand _addNotesCommand;

        private DelegateCommand _addSafetyCommand;

        private DelegateCommand _addQualityCommand;

        private DelegateCommand<DailyLogChildWithAttachmentCells<DailyLogNote>> _noteTappedCommand;

        private IDailyLogService _dailyLogService;

        private IDailyLogNoteService _dailyLogNoteService;

        /// <summary>
        /// Read from the navigation parameters in Initialize; used to fetch notes, to build
        /// attachment cells, to filter sync events and to open the edit page.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;

        private DailyLogSectionUse _sectionUseModel;

        private DateTimeOffset? _lastSyncDate;

        private int _syncErrorCount;

        #endregion


        #region Constructor

        public NotesListViewModel(
            INavigationService navigationService,
            IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Unity fills this through property injection after the constructor runs, so it is not
        /// available inside the constructor, only in later calls such as Initialize.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value))
                    return;

                _dailyLogService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IDailyLogNoteService DailyLogNoteService
        {
            get => _dailyLogNoteService;
            set
            {
                if (Equals(_dailyLogNoteService, value))
                    return;

                _dailyLogNoteService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The setter also raises NotesCount and NotesEmpty, because both are computed from
        /// whichever collection instance is current.
        /// </summary>
        public ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> NotesEntries
        {
            get => _notesEntries;
            set
            {
                if (Equals(NotesEntries, value))
                    return;

                _notesEntries = value;
                RaisePropertyChanged(nameof(NotesCount));
                RaisePropertyChanged(nameof(NotesEmpty));
                RaisePropertyChanged(nameof(NotesEntries));
            }
        }

        public ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> SafetyEntries
        {
            get => _safetyEntries;
            set
            {
                if (Equals(SafetyEntries, value))
                    return;

                _safetyEntries = value;
                RaisePropertyChanged(nameof(SafetyCount));
                RaisePropertyChanged(nameof(SafetyEmpty));
                RaisePropertyChanged(nameof(SafetyEntries));
            }
        }

        public ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>> QualityEntries
        {
            get => _qualityEntries;
            set
            {
                if (Equals(QualityEntries, value))
                    return;

                _qualityEntries = value;
                RaisePropertyChanged(nameof(QualityCount));
                RaisePropertyChanged(nameof(QualityEmpty));
                RaisePropertyChanged(nameof(QualityEntries));
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public bool IsRefreshEnabled
        {
            get => _isRefreshEnabled;
            set
            {
                if (_isRefreshEnabled == value)
                    return;

                _isRefreshEnabled = value;
                RaisePropertyChanged(nameof(IsRefreshEnabled));
            }
        }

        /// <summary>
        /// These counts are computed on every read and do not watch the collections, so bindings
        /// only update when a setter or UpdateNotesAsync raises their names.
        /// </summary>
        public int NotesCount => NotesEntries.Count;

        public int SafetyCount => SafetyEntries.Count;

        public int QualityCount => QualityEntries.Count;

        public bool NotesEmpty => NotesCount == 0;

        public bool SafetyEmpty => SafetyCount == 0;

        public bool QualityEmpty => QualityCount == 0;

        public bool NotesChanged
        {
            get => _notesChanged;
            set
            {
                if (_notesChanged == value)
                    return;

                _notesChanged = value;
                RaisePropertyChanged(nameof(NotesChanged));
            }
        }

        public DailyLogSectionUse SectionUseModel
        {
            get => _sectionUseModel;
            set
            {
                if (Equals(_sectionUseModel, value))
                    return;

                _sectionUseModel = value;
                RaisePropertyChanged(nameof(SectionUseModel));
            }
        }

        public DateTimeOffset? LastSyncDate
        {
            get => _lastSyncDate;
            set
            {
                // Nullable.Equals treats two nulls as equal, so setting null over null raises
                // nothing.
                if (Nullable.Equals(LastSyncDate, value))
                    return;

                _lastSyncDate = value;
                RaisePropertyChanged(nameof(LastSyncDate));
            }
        }

        public int SyncErrorCount
        {
            get => _syncErrorCount;
            set
            {
                if (_syncErrorCount == value)
                    return;

                _syncErrorCount = value;
                RaisePropertyChanged(nameof(SyncErrorCount));
            }
        }

        /// <summary>
        /// Creates the token source lazily and then reuses that same instance for the life of the
        /// view model.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        public DailyLog DailyLog
        {
            get => _dailyLog;
            // Also raises IsLoading, so bindings re-read the loading flag when the log arrives.
            private set
            {
                if (Equals(_dailyLog, value))
                    return;

                _dailyLog = value;
                RaisePropertyChanged(nameof(DailyLog));
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Each command is created on first access and cached, so the view always binds to the same
        /// instance.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(GoBack));

        public ICommand AddNotesCommand => _addNotesCommand ??
                                           (_addNotesCommand = new DelegateCommand(() =>
                                               OpenCreateEditNotesView(DailyLogNoteType.NoteIssueConcern)));

        public ICommand AddSafetyCommand => _addSafetyCommand ??
                                            (_addSafetyCommand = new DelegateCommand(() =>
                                                OpenCreateEditNotesView(DailyLogNoteType.SafetyObservation)));

        public ICommand AddQualityCommand => _addQualityCommand ??
                                             (_addQualityCommand = new DelegateCommand(() =>
                                                 OpenCreateEditNotesView(DailyLogNoteType.QualityObservation)));

        /// <summary>
        /// This same command is also assigned as DetailSelectedCommand on every cell built in
        /// UpdateNotesAsync, so tapping a cell opens that note for editing.
        /// </summary>
        public ICommand NoteTappedCommand => _noteTappedCommand ??
                                             (_noteTappedCommand = new DelegateCommand<DailyLogChildWithAttachmentCells<DailyLogNote>>(EditNote));

        #endregion


        #region Overrides

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Note post state changes trigger a reload only after posting has stopped (see
            // OnNotePosted); sync success is filtered by key and log in OnDailyLogSynced.
            subscriber.Subscribe<PostNoteEvent, ClientIdPostStateChanged>(async x => await OnNotePosted(x));
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x =>
                await OnDailyLogSynced(x));
        }

        /// <summary>
        /// The order matters: DailyLog must be set before the two updates, because both skip their
        /// work when it is null. ConfigureAwait(false) means the code after the fetch may run off
        /// the UI thread, which is why UpdateNotesAsync posts its bound writes to the main thread.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);
            DailyLog = await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier.ItemId, Cts.Token).ConfigureAwait(false);

            await UpdateSectionUseAsync();
            await UpdateNotesAsync();

            // The pull starts only after the local data has been shown once. If a later
            // DailyLogSyncSuccessfulEvent with the Notes key arrives for this log,
            // OnDailyLogSynced reloads the lists.
            SyncManager.StartBackgroundPull<DailyLogNote>(false, _dailyLogIdentifier, true);
        }

        /// <summary>
        /// If IsNewNavigation reports true, the method returns before it checks for the key,
        /// leaving the first load to Initialize. Otherwise it reloads only when the returning
        /// parameters contain "NotesChanged".
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
                return;

            if (parameters.ContainsKey("NotesChanged"))
            {
                // The flag is never cleared, so a single edit marks the page as changed until it
                // is popped.
                NotesChanged = true;
                await UpdateNotesAsync();
            }
        }

        #endregion


        #region Command Methods

        private async Task OnNotePosted(ClientIdPostStateChanged stateChanged)
        {
            // Reloads whenever the event reports that posting has stopped; events that report
            // posting in progress are ignored.
            if (!stateChanged.IsPosting)
            {
                await UpdateNotesAsync();
            }
        }

        private async Task OnDailyLogSynced(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Both conditions must hold: syncs of other sections, or of other daily logs, leave
            // these lists untouched.
            if ((dailyLogSyncIdentifierAndKey.SyncKey == DailyLogSyncKey.Notes) &&
                (dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier)))
            {
                await UpdateNotesAsync();
            }
        }

        /// <summary>
        /// Passes "NotesChanged" = true only when an edit happened; otherwise it pops with null
        /// parameters, so the previous page gets no change signal.
        /// </summary>
        private async void GoBack()
        {
            if (NotesChanged)
            {
                await TeamNavigationService.Pop(new NavigationParameters
                {
                    {"NotesChanged", true}
                }, true);
            }
            else
            {
                await TeamNavigationService.Pop(null, true);
            }
        }

        /// <summary>
        /// The type decides which kind of note the create page makes; each of the three add
        /// commands passes its own type.
        /// </summary>
        private async void OpenCreateEditNotesView(DailyLogNoteType type)
        {
            await TeamNavigationService.PushDailyLogCreateEditNotePage(_dailyLogIdentifier, type);
        }

        private async void EditNote(DailyLogChildWithAttachmentCells<DailyLogNote> note)
        {
            // Ignores a null parameter, so a tap with no bound cell does nothing.
            if (note != null)
            {
                // The edit page receives the note's Item.ClientId together with the daily log
                // identifier.
                await TeamNavigationService.PushDailyLogCreateEditNotePage(_dailyLogIdentifier, note.Item.ClientId);
            }
        }

        #endregion

        private async Task UpdateSectionUseAsync()
        {
            // Throws OperationCanceledException at once if the shared token has been cancelled.
            Cts.Token.ThrowIfCancellationRequested();

            if (DailyLog != null)
            {
                SectionUseModel = await DailyLogService.GetDailyLogSectionUse(DailyLog.Id, Cts.Token);
            }
        }

        private async Task UpdateNotesAsync()
        {
            Cts.Token.ThrowIfCancellationRequested();

            if (DailyLog != null)
            {
                var notes = await DailyLogNoteService.GetChildren(_dailyLogIdentifier, Cts.Token, true);
                // Notes marked pending delete are dropped both from the lists and from
                // SyncErrorCount.
                var validNotes = notes.Where(x => !x.IsPendingDelete).ToList();
                var lastSyncDate = await SyncManager.GetLastSyncDate<DailyLogNote>(_dailyLogIdentifier);

                var noteEntries = new List<DailyLogChildWithAttachmentCells<DailyLogNote>>();
                var safetyEntries = new List<DailyLogChildWithAttachmentCells<DailyLogNote>>();
                var qualityEntries = new List<DailyLogChildWithAttachmentCells<DailyLogNote>>();

                // A note whose DailyLogNoteTypeId matches none of the three cases goes into no
                // list, but it still counts toward SyncErrorCount. Example: 5 valid notes (2
                // NoteIssueConcern, 1 SafetyObservation, 2 QualityObservation, one of them with
                // HasSendError) give NotesCount 2, SafetyCount 1, QualityCount 2 and
                // SyncErrorCount 1.
                foreach (var note in validNotes)
                    switch (note.DailyLogNoteTypeId)
                    {
                        case DailyLogNoteType.NoteIssueConcern:
                            // Each cell wraps the note and one AttachmentCellViewModel per
                            // attachment of that note, all tied to this daily log's identifier.
                            noteEntries.Add(new DailyLogChildWithAttachmentCells<DailyLogNote>(note, note.Attachments.Select(
                                    x => new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService, false)))
                                {
                                    DetailSelectedCommand = NoteTappedCommand
                                }
                            );
                            break;
                        case DailyLogNoteType.SafetyObservation:
                            safetyEntries.Add(new DailyLogChildWithAttachmentCells<DailyLogNote>(note, note.Attachments.Select(
                                    x => new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService, false)))
                                {
                                    DetailSelectedCommand = NoteTappedCommand
                                }
                            );
                            break;
                        case DailyLogNoteType.QualityObservation:
                            qualityEntries.Add(new DailyLogChildWithAttachmentCells<DailyLogNote>(note, note.Attachments.Select(
                                        x => new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService, TeamNavigationService, false)))
                                    {
                                        DetailSelectedCommand = NoteTappedCommand
                                    }
                            );
                            break;
                    }

                // The lists are built on the calling thread, but every bound property is written
                // in one batch on the main thread. BeginInvokeOnMainThread returns at once, so
                // this method can finish before the new values are visible.
                Device.BeginInvokeOnMainThread(() =>
                {
                    LastSyncDate = lastSyncDate;
                    SyncErrorCount = validNotes.Count(x => x.HasSendError);
                    NotesEntries = new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>(
                        noteEntries);
                    SafetyEntries = new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>(
                        safetyEntries);
                    QualityEntries = new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogNote>>(
                        qualityEntries);
                    // The first publish ends the loading state; later refreshes leave it false.
                    IsLoading = false;

                    // Raises the count and empty notifications again after the new collections are
                    // in place, whether or not the setter already raised them.
                    if (NotesEntries != null)
                    {
                        RaisePropertyChanged(nameof(NotesCount));
                        RaisePropertyChanged(nameof(NotesEmpty));
                    }
                    else
                    {
                        Logger.Log($"[{nameof(UpdateNotesAsync)}]: {nameof(NotesEntries)} is null.");
                    }

                    if (SafetyEntries != null)
                    {
                        RaisePropertyChanged(nameof(SafetyCount));
                        RaisePropertyChanged(nameof(SafetyEmpty));
                    }
                    else
                    {
                        Logger.Log($"[{nameof(UpdateNotesAsync)}]: {nameof(SafetyEntries)} is null.");
                    }

                    if (QualityEntries != null)
                    {
                        RaisePropertyChanged(nameof(QualityCount));
                        RaisePropertyChanged(nameof(QualityEmpty));
                    }
                    else
                    {
                        Logger.Log($"[{nameof(UpdateNotesAsync)}]: {nameof(QualityEntries)} is null.");
                    }
                });
            }
        }
    }
}
