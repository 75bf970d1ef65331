/*
 * Drives a page that creates or edits a single daily log note. Initialize picks the note from one
 * of three sources: saved state, an existing note loaded by client id, or a fresh note. It then
 * works out which note types the daily log's sections allow. While the page is open, the note's
 * content and type live in NoteRichText and NoteType. They are copied onto DailyLogNote only by
 * UpdateNoteWithViewModelProperties, which runs on save and on app suspend. The type picker and
 * the rich text editor send their results back through OnNavigatedTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Unity;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.DTOs;
using Field.Strings;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class CreateEditNoteViewModel : BaseCreateEditDailyLogChildViewModel
    {
        #region Fields
        private IAppSettingService _appSettingsService;

        private IDailyLogNoteService _dailyLogNoteService;

        /// <summary>
        /// Note types the user may pick. Filled at the end of Initialize from the daily log's
        /// section settings, and left empty if those settings come back null.
        /// </summary>
        private List<DailyLogNoteType> _visibleNoteTypes;

        /// <summary>
        /// Created on first use by Cts. Every load in this class shares its token.
        /// </summary>
        private CancellationTokenSource _cts;

        /// <summary>
        /// Default type for a new note, kept unless a "NoteType" navigation parameter or a restored
        /// or loaded note replaces it.
        /// </summary>
        private DailyLogNoteType _noteType = DailyLogNoteType.NoteIssueConcern;

        private DailyLogNote _dailyLogNote;

        private RichText _noteRichText;

        private bool _isLoading = true;

        private bool _isRefreshEnabled;

        /// <summary>
        /// Starts as the edit title; CreateNewNote switches it to the new-note title.
        /// </summary>
        private string _title = DailyLogLocalization.Edit_Note;
        #endregion

        #region Localized String Titles
        private const string Cancel = "Cancel";
        private const string Save = "Save";
        private const string DontSave = "Don't Save";
        #endregion

        #region Delegate Commands
        DelegateCommand _closeCommand;
        DelegateCommand _chooseNoteCommand;
        DelegateCommand _completeCommand;
        DelegateCommand _addAttachmentCommand;
        DelegateCommand _deleteNoteCommand;
        #endregion

        #region Constructor
        public CreateEditNoteViewModel(INavigationService navigationService,
                                             IDailyLogNavigationService teamNavigationService,
                                             IEventAggregator eventAggregator,
                                             INavigationMenuViewModel navigationMenuViewModel,
                                             ILogger logger) : base(navigationService,
                                                                    teamNavigationService,
                                                                    eventAggregator,
                                                                    navigationMenuViewModel,
                                                                    logger)
        {

        }
        #endregion

        #region Services
        [Dependency]
        public IAppSettingService AppSettingsService
        {
            get => _appSettingsService;
            set => SetProperty(ref _appSettingsService, value);
        }

        [Dependency]
        public IDailyLogNoteService DailyLogNoteService
        {
            get => _dailyLogNoteService;
            set => SetProperty(ref _dailyLogNoteService, value);
        }
        #endregion

        #region Properties
        public DailyLogNoteType NoteType
        {
            get
            {
                return _noteType;
            }
            set
            {
                // Compares through the property, which reads the same backing field, so setting
                // the same type raises no change.
                if (NoteType == value)
                    return;

                _noteType = value;
                RaisePropertyChanged(nameof(NoteType));
            }
        }
        public DailyLogNote DailyLogNote
        {
            get => _dailyLogNote;
            set => SetProperty(ref _dailyLogNote, value);
        }

        /// <summary>
        /// Derived from NoteRichText and null when there is no rich text, so it has no setter or
        /// backing field.
        /// </summary>
        public string Note
        {
            get
            {
                return NoteRichText?.HtmlText;
            }
        }

        public RichText NoteRichText
        {
            get
            {
                return _noteRichText;
            }
            set
            {
                if (_noteRichText == value)
                    return;

                _noteRichText = value;
                // Note is derived from this value, so its change is raised here too, keeping
                // bindings on Note current.
                RaisePropertyChanged(nameof(Note));
                RaisePropertyChanged(nameof(NoteRichText));
            }
        }

        /// <summary>
        /// Should show loading indicator
        /// </summary>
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

        /// <summary>
        /// Should enable the pull-to-refresh indicator
        /// </summary>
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

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value))
                    return;

                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        protected CancellationTokenSource Cts
        {
            // Created lazily, so the first caller creates the source and later callers reuse it.
            get => _cts ?? (_cts = new CancellationTokenSource());
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Runs as async void, so callers do not wait for the note load or the section lookup. The
        /// page can show before DailyLogNote or _visibleNoteTypes is set.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            // Stays Guid.Empty unless the "NoteClientId" parameter is read, which only happens
            // when there is no state to restore and no "NoteType" parameter. An empty id makes the
            // method create a new note unless a note was restored.
            Guid noteClientId = new Guid();

            base.Initialize(parameters);

            var restoredState = false;

            // The three branches are exclusive. A restore, a "NoteType" parameter (new note of
            // that type) and a "NoteClientId" parameter (existing note) never combine.
            if (parameters.ShouldRestoreState())
            {
                var noteRestore = StateRestoreService.GetSavedStateData<DailyLogNote>("CreateEditNoteData");
                if (noteRestore != null)
                {
                    DailyLogNote = noteRestore;
                    // Copies the restored note's HTML and type into the view model, so the page
                    // shows the state saved on suspend.
                    SetViewModelProperties(noteRestore);
                    restoredState = true;
                }
            }
            else
            if (parameters.ContainsKey("NoteType"))
            {
                NoteType = parameters.GetParameter<DailyLogNoteType>("NoteType");
            }
            else
            {
                // If the key is missing, TryGetValue leaves the default Guid, so the code below
                // creates a new note.
                parameters.TryGetValue("NoteClientId", out noteClientId);
            }

            // See if this is a note that exists already
            if (noteClientId != Guid.Empty)
            {
                // GetChild may return nothing for an unknown id. The null check below then falls
                // back to a fresh note.
                DailyLogNote = await DailyLogNoteService.GetChild(noteClientId, Cts.Token);
                // Runs before the null check. UpdateAttachmentsAsync returns at once when
                // DailyLogNote is null.
                await UpdateAttachmentsAsync();
                if (DailyLogNote != null && !restoredState)
                {
                    SetViewModelProperties(DailyLogNote);
                    // Starts a background pull for the loaded note after the local copy has filled
                    // the view model.
                    SyncManager.StartBackgroundPull<DailyLogNote, DailyLogNote>(DailyLogNote, false, true, false);
                    DailyLogNote.AddTelemetryEvent("ItemDetail", "EditingNote");
                }
                else if(!restoredState)
                {
                    CreateNewNote(_dailyLogIdentifier);
                    // Logs the unknown id after replacing the missing note with a fresh one under
                    // the same daily log.
                    Logger.Log($"[CreateEditActivityViewModel.OnNavigatingTo]: Failed to find ActivityLog with ClientId {noteClientId}");
                }
            }
            else if (!restoredState)
            {
                CreateNewNote(_dailyLogIdentifier);
            }

            // Example: with only UseNoteGeneral and UseNoteSafetyObservation set, the list becomes
            // [NoteIssueConcern, SafetyObservation], in that fixed order.
            _visibleNoteTypes = new List<DailyLogNoteType>();

            var sectionUse = await DailyLogService.GetDailyLogSectionUse(_dailyLogIdentifier.ItemId, Cts.Token);

            if (sectionUse != null)
            {
                if (sectionUse.UseNoteGeneral)
                    _visibleNoteTypes.Add(DailyLogNoteType.NoteIssueConcern);
                if (sectionUse.UseNoteQualityObservation)
                    _visibleNoteTypes.Add(DailyLogNoteType.QualityObservation);
                if (sectionUse.UseNoteSafetyObservation)
                    _visibleNoteTypes.Add(DailyLogNoteType.SafetyObservation);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A first navigation is fully handled by Initialize. Only returns from the picker or
            // the editor reach the code below.
            if (IsNewNavigation(parameters))
                return;

            if (parameters.ContainsKey("NoteType"))
            {
                NoteType = parameters.GetParameter<DailyLogNoteType>("NoteType");
            }

            if (parameters.TryGetValue<RichText>("DailyLogNoteRichTextString", out var richText))
            {
                // A result that is null or has null HtmlText clears the note content instead of
                // keeping an empty RichText.
                NoteRichText = richText != null && richText.HtmlText != null ? richText : null;
            }
        }
        #endregion

        #region Commands
        public ICommand CloseCommand
        {
            get
            {
                // Each command is created once on first access and then reused.
                return _closeCommand
                    ?? (_closeCommand = new DelegateCommand(OnCancel));
            }
        }

        public ICommand ChooseNoteCommand
        {
            get
            {
                return _chooseNoteCommand
                    ?? (_chooseNoteCommand = new DelegateCommand(OpenChooseNoteView));
            }
        }

        public ICommand CompleteCommand
        {
            get
            {
                return _completeCommand
                    ?? (_completeCommand = new DelegateCommand(SaveNote));
            }
        }

        public ICommand AddAttachmentComand
        {
            get
            {
                // Uses the note's current Id and ClientId. For an unsaved note, Id is still 0 and
                // only ClientId identifies it.
                return _addAttachmentCommand ?? (_addAttachmentCommand = new DelegateCommand(async () =>
                    await AddAttachment(AttachmentEntityType.DailyLogNote, DailyLogNote.Id, DailyLogNote.ClientId)));
            }
        }

        public ICommand DeleteNoteCommand
        {
            get
            {
                return _deleteNoteCommand ?? (_deleteNoteCommand = new DelegateCommand(async () => await DeleteNote()));
            }
        }
        #endregion

        #region Command Methods

        /// <summary>
        /// Delete a note view
        /// </summary>
        async Task DeleteNote()
        {
            // Nothing to delete if the note has no content
            if (string.IsNullOrWhiteSpace(NoteRichText?.HtmlText) && string.IsNullOrWhiteSpace(DailyLogNote.NoteHtml))
            {
                // An empty note is popped without "NotesChanged", because nothing has been stored
                // that the list would need to refresh.
                await TeamNavigationService.Pop();
                return;
            }

            DailyLogNote.AddTelemetryEvent("ItemDetail", "DeletingNote");

            // The dialog shows the plain-text form of the note, not its HTML.
            var action = await PageDialogService.DisplayActionSheetAsync(string.Format(DailyLogLocalization.DeleteActivityDialogText, NoteRichText?.Text), FieldLocalization.Cancel, FieldLocalization.Delete);

            // Any choice other than Delete, including a dismissed sheet, leaves the page open.
            if (action == FieldLocalization.Delete)
            {
                // The delete completes before telemetry and before the caller is told to refresh.
                await DailyLogNoteService.DeleteChild(DailyLogNote);
                DailyLogNote.AddTelemetryEvent("ItemDetail", "DeletedNote");

                await TeamNavigationService.Pop(new NavigationParameters
                {
                    { "NotesChanged", true }
                });
            }
        }

        /// <summary>
        /// Close the modal view
        /// </summary>
        async void OnCancel()
        {
            // Prompts when non-empty HTML differs from the stored NoteHtml, or when attachments
            // changed. Example: a new note has NoteHtml null, so typing "<p>Hi</p>" prompts.
            // Clearing the text to empty does not prompt unless attachments changed.
            if ((!string.IsNullOrWhiteSpace(Note) && DailyLogNote.NoteHtml != Note) || _attachmentsChanged)
            {
                var action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, FieldLocalization.Dont_Save, FieldLocalization.Save);

                if (action == FieldLocalization.Save)
                {
                    // SaveNote is async void and not awaited. It pops the page itself once the
                    // send finishes.
                    SaveNote();
                }
                else if (action == FieldLocalization.Dont_Save)
                {
                    // The caller is told to refresh only if attachments changed, because text
                    // edits are discarded here.
                    await TeamNavigationService.Pop(!_attachmentsChanged ? null : new NavigationParameters
                    {
                        { "NotesChanged", true }
                    });
                }
            }
            else
            {
                await TeamNavigationService.Pop(!_attachmentsChanged ? null : new NavigationParameters
                {
                    { "NotesChanged", true }
                });
            }
        }

        /// <summary>
        /// Open the view for a user to choose the note type
        /// </summary>
        async void OpenChooseNoteView()
        {
            // Passes the current type as the preselection and _visibleNoteTypes as the choices.
            // The picked type returns through OnNavigatedTo as "NoteType".
            await TeamNavigationService.PushSelectionListModal(_dailyLogIdentifier.ProjectIdentifier, SelectionListType.NoteType, new List<DailyLogNoteType> { NoteType }, _visibleNoteTypes);
        }
        #endregion

        #region Helpers
        protected override async Task EditDescription()
        {
            // The edited text comes back under this same key, which OnNavigatedTo reads into
            // NoteRichText.
            await TeamNavigationService.PushRichTextEditor(NoteRichText?.HtmlText, "DailyLogNoteRichTextString");
        }

        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();
            // The in-page edits are copied onto the note first, so the saved state includes them.
            // Restore in Initialize reads them back under "CreateEditNoteData".
            UpdateNoteWithViewModelProperties();
            StateRestoreService.SaveData("CreateEditNoteData", DailyLogNote);
        }

        /// <summary>
        /// Checks if any attachments exist and populates the UI with them
        /// </summary>
        protected override async Task UpdateAttachmentsAsync()
        {
            // A page whose note failed to load has no ids to query with.
            if (DailyLogNote == null)
                return;

            var attachments = new List<Attachment>();

            // Check if any attachments exist
            attachments = await DailyLogService.GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogNote, DailyLogNote.Id, DailyLogNote.ClientId, Cts.Token).ConfigureAwait(false);

            // Because of ConfigureAwait(false) above, this call may run off the original
            // synchronization context.
            UpdateAttachmentsUI(attachments);
        }

        void CreateNewNote(ProjectItemIdentifier dailyLogIdentifier)
        {
            // Only new notes get this title; edited and restored notes keep the default edit
            // title.
            Title = DailyLogLocalization.New_Note;

            // Id keeps its default of 0. UpdateNoteWithViewModelProperties and SaveNote read that
            // as a note not yet stored.
            DailyLogNote = new DailyLogNote
            {
                DailyLogId = dailyLogIdentifier.ItemId,
                DailyLogClientId = dailyLogIdentifier.ItemClientId,
                EnterpriseId = dailyLogIdentifier.EnterpriseId
            };

            DailyLogNote.AddTelemetryEvent("ItemDetail", "CreatingNote");
            // Read by SaveNote to choose between the created and edited telemetry events.
            IsCreating = true;
        }

        void SetViewModelProperties(DailyLogNote sourceNote)
        {
            // A note without HTML leaves NoteRichText unchanged, while the type is always copied.
            if (sourceNote.NoteHtml != null)
            {
                NoteRichText = new RichText
                {
                    HtmlText = sourceNote.NoteHtml,
                    Text = sourceNote.Note,
                };
            }

            NoteType = sourceNote.DailyLogNoteTypeId;
        }

        /// <summary>
        /// Updates the Note to be saved with any updated state in the view model
        /// </summary>
        void UpdateNoteWithViewModelProperties()
        {
            // Update the Note to current set values
            DailyLogNote.NoteHtml = NoteRichText?.HtmlText;
            DailyLogNote.Note = NoteRichText?.Text;
            DailyLogNote.DailyLogNoteTypeId = NoteType;

            // Example: a new note gets Created and Updated set to the same DateTime.Now and user,
            // while an existing note only moves its Updated pair.
            var isNewNote = DailyLogNote.Id == 0;

            if (isNewNote)
            {
                // The chained assignment gives creator and updater the same user id.
                DailyLogNote.CreatedById = DailyLogNote.UpdatedById = AppSettingsService.CurrentUserGlobalUserId;
                DailyLogNote.CreatedDateTime = DailyLogNote.UpdatedDateTime = DateTime.Now;
            }
            else
            {
                DailyLogNote.UpdatedDateTime = DateTime.Now;
                DailyLogNote.UpdatedById = AppSettingsService.CurrentUserGlobalUserId;
            }
        }

        /// <summary>
        /// Save the note
        /// </summary>
        async void SaveNote()
        {
            // Without rich text there is nothing to save, so the page stays open and no send or
            // pop happens.
            if (NoteRichText == null)
                return;

            // The view model's content and type must be on the note before it is sent, or the send
            // would carry the previous values.
            UpdateNoteWithViewModelProperties();

            // Awaited before the attachment check, because that check reads the note's Id after
            // the send.
            await DailyLogNoteService.SendChild(DailyLogNote);

            if (IsCreating)
                DailyLogNote.AddTelemetryEvent("ItemDetail", "CreatedNote");
            else
                DailyLogNote.AddTelemetryEvent("ItemDetail", "EditedNote");

            // Send up any attachments for this note
            if (DailyLogNote.Id == 0 && Attachments.Any())
            {
                // Runs only while the note's Id is still 0 after the send. The collected
                // attachments are sent keyed by the note's ClientId.
                await AttachmentService.SendAttachmentAsync(Attachments.ToList(), DailyLogNote.ClientId, default(CancellationToken));
            }

            // Always tells the caller that notes changed, so the list refreshes after a create or
            // edit.
            await TeamNavigationService.Pop(new NavigationParameters
                {
                    { "NotesChanged", true }
                });
        }
        #endregion
    }
}
